/*
 * Static Win32 and WinForms helpers that do not depend on each other or share state: picking a
 * font from the screen DPI, stripping system-menu entries, fitting a rectangle into the working
 * area, aligning browse buttons, hiding redundant toolbar separators and renaming tree nodes
 * through TVM_SETITEM.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace C1.Util
{
	/// <summary>
	/// Contains UI utilities.
	/// </summary>
	internal class UIUtils
	{
		#region ** P/Invoke
		[DllImport("user32.Dll")]
		private static extern IntPtr RemoveMenu(int hMenu, int nPosition, int wFlags);
		[DllImport("User32.Dll")]
		private static extern IntPtr GetSystemMenu(int hWnd, bool bRevert);
		[DllImport("User32.Dll")]
		private static extern IntPtr GetMenuItemCount(int hMenu);
		[DllImport("User32.Dll")]
		private static extern IntPtr DrawMenuBar(int hwnd);
		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, ref TV_ITEM tvi);

		/// <summary>
		/// The field order matches the native TVITEM layout; SetNodeText fills only mask, hItem and
		/// pszText.
		/// </summary>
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
		[DllImport("GDI32.DLL", EntryPoint="CreateICW", ExactSpelling=true, CharSet=CharSet.Unicode)]
		private static extern IntPtr CreateIC(string lpszDriverName, IntPtr lpszDeviceName, IntPtr lpszOutput, IntPtr lpInitData);
		[DllImport("GDI32.DLL", ExactSpelling=true)]
		//Get Device caps
		private static extern int GetDeviceCaps(IntPtr hDC,int index);
		private const int LOGPIXELSY = 90;

		[DllImport("GDI32.DLL", ExactSpelling=true)]
		//Removes device context from memory
		private static extern bool DeleteDC(IntPtr hDC);
		#endregion

		private const int MF_BYPOSITION = 1024;
		private const int MF_REMOVE = 4096;
		private const int MF_DISABLED = 0x00000002;
		/// <summary>
		/// Reads the vertical DPI from a display information context, which is deleted at once so
		/// no GDI handle is left open; above 125 (for example 144) it returns 6.75pt Tahoma,
		/// otherwise the system menu font.
		/// </summary>
		public static Font GetDefaultFont()
		{
			IntPtr hDC = CreateIC("DISPLAY", IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
			int yPixel = GetDeviceCaps(hDC, LOGPIXELSY);
			DeleteDC(hDC);

			if(yPixel > 125)
				return new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			else
				return SystemInformation.MenuFont;
		}

		/// <summary>
		/// MF_BYPOSITION makes the positions zero-based indexes; with 7 entries, index 6 is removed
		/// and then index 5, so removing the last one first leaves count-2 still on the intended
		/// entry. DrawMenuBar then repaints the menu.
		/// </summary>
		public static void DisableCloseButton(Form form)
		{
			//Remove close button
			IntPtr hsysmenu, lCount;
			IntPtr ptr = form.Handle;
			hsysmenu = GetSystemMenu(ptr.ToInt32(),false);
			lCount = GetMenuItemCount(hsysmenu.ToInt32());
			RemoveMenu(hsysmenu.ToInt32(),lCount.ToInt32()-1,MF_DISABLED | MF_BYPOSITION);
			RemoveMenu(hsysmenu.ToInt32(),lCount.ToInt32()-2,MF_DISABLED | MF_BYPOSITION);
			DrawMenuBar(form.Handle.ToInt32());
		}

		/// <summary>
		/// The size is clamped first, so the final shift cannot push X or Y back before the working
		/// area; for example, in a 1000x700 area at 0,0, bounds at 900,100 and 300x200 end at
		/// 700,100.
		/// </summary>
		public static Rectangle AdjustToScreen(Rectangle bounds)
		{
			Rectangle rc = new Rectangle(bounds.Location, bounds.Size);

			Rectangle scr = SystemInformation.WorkingArea;
			if(rc.Width > scr.Width)
				rc.Width = scr.Width;
			if(rc.Height > scr.Height)
				rc.Height = scr.Height;
			if(rc.X < scr.X)
				rc.X = scr.X;
			if(rc.Y < scr.Y)
				rc.Y = scr.Y;
			if(rc.Right > scr.Right)
				rc.X -= (rc.Right - scr.Right);
			if(rc.Bottom > scr.Bottom)
				rc.Y -= (rc.Bottom - scr.Bottom);
			return rc;
		}

		/// <summary>
		/// Buttons and controls are paired by index, so controls needs at least as many items; a
		/// control at Top 20 and Height 21 gives its button Top 19 and Height 23.
		/// </summary>
		public static void AdjustBrowseButtons(Button[] buttons, Control[] controls)
		{
			for(int i = 0; i < buttons.Length; i ++)
			{
				Button btn = buttons[i];
				Control ctrl = controls[i];
				btn.Top = ctrl.Top - 1;
				btn.Height = ctrl.Height + 2;
			}
		}

		/// <summary>
		/// Every item must be a ToolStripItem, or the foreach cast throws.
		/// </summary>
		public static void HideDoubleSeparators(ICollection collection)
		{
			if(collection.Count == 0)
				return;
			//First check all separators and make them avaliable
			foreach(ToolStripItem tsb in collection)
			{
				if(tsb is ToolStripSeparator)
					tsb.Available = true;
			}
			// Starting at true hides a leading separator, and each separator sets it back to true,
			// so one directly after another is hidden too; items that are not Available leave it
			// unchanged.
			bool prevVisible = true;
			ToolStripItem previous = null;
			foreach(ToolStripItem tsb in collection)
			{
				if(tsb is ToolStripSeparator)
				{
					tsb.Visible = !prevVisible;
					prevVisible = true;
				}
				else if(tsb.Available)
					prevVisible = false;
				if(tsb.Available)
					previous = tsb;
			}
			//Check last item
			if(previous != null && previous is ToolStripSeparator)
				previous.Available = false;
		}

		/// <summary>
		/// An unattached node just gets Text; otherwise the private text field is set by
		/// reflection, falling back to Text if the field is missing.
		/// </summary>
		public static void SetNodeText(TreeNode node, string text)
		{
			if(node.Text.Equals(text))
				return;

			if(node.TreeView == null)
			{
				node.Text = text;
				return;
			}

			FieldInfo fi = node.GetType().GetField("text", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
			if(fi != null)
				fi.SetValue(node, text);
			else
				node.Text = text;

			// TVIF_TEXT tells the control to read only pszText; the unmanaged copy is freed after
			// SendMessage returns, since the call is synchronous.
			TV_ITEM tvi = new TV_ITEM();
			tvi.hItem = node.Handle;
			if(tvi.hItem != IntPtr.Zero)
			{
				tvi.mask = TVIF_TEXT;
				tvi.pszText = Marshal.StringToHGlobalAuto(text);
				SendMessage(node.TreeView.Handle,
					TVM_SETITEM,
					IntPtr.Zero,
					ref tvi);

				Marshal.FreeHGlobal(tvi.pszText);
			}
		}

		private const int TV_FIRST              = 0x1100;       // TreeView messages
		/// <summary>
		/// Evaluates to 0x113F.
		/// </summary>
		private const int TVM_SETITEM           = TV_FIRST + 63;

		private const int TVIF_TEXT             = 0x0001;
		private const int TVIF_IMAGE            = 0x0002;
		private const int TVIF_PARAM            = 0x0004;
		private const int TVIF_STATE            = 0x0008;
		private const int TVIF_HANDLE           = 0x0010;
		private const int TVIF_SELECTEDIMAGE    = 0x0020;
		private const int TVIF_CHILDREN         = 0x0040;

		private const int TVIS_SELECTED         = 0x0002;
		private const int TVIS_CUT              = 0x0004;
		private const int TVIS_DROPHILITED      = 0x0008;
		private const int TVIS_BOLD             = 0x0010;
		private const int TVIS_EXPANDED         = 0x0020;
		private const int TVIS_EXPANDEDONCE     = 0x0040;
		private const int TVIS_OVERLAYMASK      = 0x0F00;
		private const int TVIS_STATEIMAGEMASK   = 0xF000;
		private const int TVIS_USERMASK         = 0xF000;
	}
}
