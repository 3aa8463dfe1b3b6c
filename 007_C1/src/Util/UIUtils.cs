/*
 * Gathers static Windows Forms helpers, some of which call user32 and gdi32 directly. They choose
 * a default font from screen DPI, remove the last two system-menu items and keep a rectangle
 * inside the working area. Others align browse buttons with their controls, tidy ToolStrip
 * separators and rename a tree node through a tree-view message. Each helper stands alone and
 * keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;

namespace C1.Util
{
	internal class UIUtils
	{
		[DllImport("user32.Dll", EntryPoint="RemoveMenu")]
		private static extern IntPtr RemoveMenu(int hMenu, int nPosition, int wFlags);
		[DllImport("User32.Dll", EntryPoint="GetSystemMenu")]
		private static extern IntPtr GetSystemMenu(int hWnd,bool bRevert);
		[DllImport("User32.Dll", EntryPoint="GetMenuItemCount")]
		private static extern IntPtr GetMenuItemCount(int hMenu);
		[DllImport("User32.Dll", EntryPoint="DrawMenuBar")]
		private static extern IntPtr DrawMenuBar(int hwnd);

		private const int LOGPIXELSY = 90;
		private const int MF_BYPOSITION = 0x400;
		private const int MF_REMOVE = 0x1000;
		private const int MF_DISABLED = 0x2;

		public static Font GetDefaultFont()
		{
			// An information context for the display is enough to read its vertical pixels per
			// inch; it is deleted right afterwards.
			IntPtr hDC = CreateIC("DISPLAY",IntPtr.Zero,IntPtr.Zero,IntPtr.Zero);
			int DPI = GetDeviceCaps(hDC, LOGPIXELSY);
			DeleteDC(hDC);

			// For example, 96 DPI uses the system menu font, while 144 DPI uses 6.75-point Tahoma.
			if (DPI > 125)
			{
				return new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			}
			else
			{
				return SystemInformation.MenuFont;
			}
		}

		public static void DisableCloseButton(Form form)
		{
			IntPtr hMenu,hMenuLength;
			IntPtr handle = form.Handle;
			hMenu = GetSystemMenu(handle.ToInt32(), false);
			hMenuLength = GetMenuItemCount(hMenu.ToInt32());
			// The last item is removed first, so the position of the second-to-last item, based on
			// the count read earlier, is still valid.
			RemoveMenu(hMenu.ToInt32(), hMenuLength.ToInt32() -1, MF_BYPOSITION | MF_DISABLED);
			RemoveMenu(hMenu.ToInt32(), hMenuLength.ToInt32() -2, MF_BYPOSITION | MF_DISABLED);
			DrawMenuBar(form.Handle.ToInt32());
		}

		[DllImport("GDI32.DLL", EntryPoint="CreateICW", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true)]
		private static extern IntPtr CreateIC(string lpszDriverName, IntPtr lpszDeviceName, IntPtr lpszOutput, IntPtr lpInitData);
		[DllImport("GDI32.DLL", ExactSpelling=true, PreserveSig=true)]
		private static extern int GetDeviceCaps(IntPtr hDC, int index);
		[DllImport("GDI32.DLL", ExactSpelling=true, PreserveSig=true)]
		private static extern bool DeleteDC(IntPtr hDC);

		/// <summary>
		/// The size is clamped to the working area first, so the later shifts always fit. For
		/// example, in a 1024x768 area at the origin, a 300x200 rectangle at (900, 100) has Right
		/// 1200 and is moved left by 176 to X 724.
		/// </summary>
		public static Rectangle AdjustToScreen(Rectangle bounds)
		{
			Rectangle r = new Rectangle(bounds.Location, bounds.Size);
			Rectangle sar = SystemInformation.WorkingArea;

			if (r.Width > sar.Width) r.Width = sar.Width;
			if (r.Height > sar.Height) r.Height = sar.Height;
			if (r.X < sar.X) r.X = sar.X; 
			if (r.Y < sar.Y) r.Y = sar.Y;
			if (r.Right > sar.Right) r.X -= r.Right - sar.Right;
			if (r.Bottom > sar.Bottom) r.Y -= r.Bottom - sar.Bottom;
			return r;
		}

		public static void AdjustBrowseButtons(Button[] buttons, Control[] controls)
		{
			// Buttons and controls are paired by index, so the controls array needs at least as
			// many entries. Each button extends 1 pixel above and 1 pixel below its control.
			for (int i = 0; i < buttons.Length; i++)
			{
				Button btn = buttons[i];
				Control c = controls[i];
				btn.Top = c.Top - 1;
				btn.Height = c.Height + 2;
			}
		}

		public static void HideDoubleSeparators(ICollection collection)
		{
			if (collection.Count == 0) 
				return;
			// Separators are made available again first, so a separator hidden on an earlier call
			// can reappear when the items around it return.
			foreach (ToolStripItem item in collection)
				if (item is ToolStripSeparator)
					item.Available = true;

			// Starting as true hides a separator at the very start. Unavailable items do not reset
			// the flag, so a separator that follows another separator with only unavailable items
			// between them is hidden too.
			bool LastIsSeparator = true;
			ToolStripItem LastAvailable = null;
			foreach (ToolStripItem item in collection)
			{
				// hide all splitters that followes other splitters of not available item
				if (item is ToolStripSeparator)
				{
					item.Visible = !LastIsSeparator;
					LastIsSeparator = true;
				}
				else if (item.Available) LastIsSeparator = false;

				if (item.Available) LastAvailable = item;
			}

			// hide last availble splitter, if its
			if (LastAvailable != null && LastAvailable is ToolStripSeparator)
				LastAvailable.Available = false;
		}

		#region structures
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private struct TV_ITEM
		{
			public int mask;
			public IntPtr hItem;
			public int state;
			public int stateMask;
			public IntPtr pszText;
			public int cchTextMax;
			public int iImage;
			public int iSelectedImage;
			public int cChildren;
			public IntPtr lParam;
		}
		#endregion

		private const int TV_FIRST = 0x1100;
		private const int TVM_SETITEM = (TV_FIRST + 63);

		private const int TVIF_TEXT = 0x0001;
		private const int TVIF_IMAGE = 0x0002;
		private const int TVIF_PARAM = 0x0004;
		private const int TVIF_STATE = 0x0008;
		private const int TVIF_HANDLE = 0x0010;
		private const int TVIF_SELECTEDIMAGE = 0x0020;
		private const int TVIF_CHILDREN = 0x0040;

		private const int TVIS_SELECTED = 0x0002;
		private const int TVIS_CUT = 0x0004;
		private const int TVIS_DROPHILITED = 0x0008;
		private const int TVIS_BOLD = 0x0010;
		private const int TVIS_EXPANDED = 0x0020;
		private const int TVIS_EXPANDEDONCE = 0x0040;
		private const int TVIS_OVERLAYMASK = 0x0F00;
		private const int TVIS_STATEIMAGEMASK = 0xF000;
		private const int TVIS_USERMASK = 0xF000;

		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, ref TV_ITEM tvi);

		public static void SetNodeText(TreeNode node, string text)
		{
			if (node.Text.Equals(text)) return;
			// A node not yet in a tree only needs its Text property set.
			if(node.TreeView == null)
			{
				node.Text = text;
				return;
			}

			// When a field named text exists, it is written directly; otherwise the Text property
			// is used.
			FieldInfo fi = node.GetType().GetField("text", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (fi != null)
				fi.SetValue(node, text);
			else node.Text = text;

			TV_ITEM item = new TV_ITEM();
			item.hItem = node.Handle;
			// The text is copied to unmanaged memory for the message and freed right after,
			// because SendMessage returns only once the tree view has handled it.
			if(item.hItem != IntPtr.Zero) 
			{
				item.mask = TVIF_TEXT;
				item.pszText = Marshal.StringToHGlobalAuto(text);
				SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, ref item);
				Marshal.FreeHGlobal(item.pszText);
			}
		}
	}
}
