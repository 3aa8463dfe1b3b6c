/*
 * Static helpers for Windows Forms. They choose a font by display DPI, remove system-menu items,
 * fit a rectangle into the work area, align buttons beside controls, tidy separators in a tool
 * strip item list, and set a tree node's text through a tree-view message. No state is kept
 * between calls.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;

namespace C1.Util
{
	/// <summary>
	/// User interface helper methods.
	/// </summary>
	internal class UIUtils
	{
		private const Int32 LOGPIXELSY = 90;

		/// <summary>
		/// Reads the display's vertical DPI through a temporary information context, which is
		/// released right after. Above 125 DPI it returns 6.75-point Tahoma; otherwise it returns
		/// the system menu font.
		/// </summary>
		public static Font GetDefaultFont()
		{
			IntPtr hdc = CreateIC("DISPLAY", IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);

			int dpiY = GetDeviceCaps(hdc, LOGPIXELSY);
			DeleteDC(hdc);
			if (dpiY > 125)
				return new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			else
				return System.Windows.Forms.SystemInformation.MenuFont;

		}

		#region API constants

		private const int MF_BYPOSITION = 0x400;
		private const int MF_REMOVE = 0x1000;
		private const int MF_DISABLED = 0x2;

		private const int TV_FIRST = 0x1100;
		private const int TVM_SETITEM = TV_FIRST + 63;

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

		#endregion API constants

		#region win32 functions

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

		[DllImport("GDI32.DLL", EntryPoint = "CreateICW", ExactSpelling = true, CharSet = CharSet.Unicode)]
		private static extern IntPtr CreateIC(string lpszDriverName, IntPtr lpszDeviceName, IntPtr lpszOutput, IntPtr lpInitData);

		[DllImport("GDI32.DLL", ExactSpelling = true)]
		private static extern int GetDeviceCaps(IntPtr hDC, int index);

		[DllImport("GDI32.DLL", ExactSpelling = true)]
		private static extern bool DeleteDC(IntPtr hDC);

		#endregion win32 functions

		#region Disable the 'Close' item of the system menu of a form

		public static void DisableCloseButton(Form form)
		{
			IntPtr hMenu;
			IntPtr num;
			IntPtr hWnd = form.Handle;
			hMenu = UIUtils.GetSystemMenu(hWnd.ToInt32(), false);
			// The count is read first because items are removed by position: the last entry, then
			// the one before it. The menu bar is then redrawn so the change shows.
			num = UIUtils.GetMenuItemCount(hMenu.ToInt32());
			// http://www.pinvoke.net/default.aspx/user32/RemoveMenu.html
			UIUtils.RemoveMenu(hMenu.ToInt32(), num.ToInt32() - 1, MF_BYPOSITION | MF_DISABLED);
			UIUtils.RemoveMenu(hMenu.ToInt32(), num.ToInt32() - 2, MF_BYPOSITION | MF_DISABLED);
			UIUtils.DrawMenuBar(form.Handle.ToInt32());
		}

		#endregion Disable the 'Close' item of the system menu of a form

		#region Adjust bounds to screen

		/// <summary>
		/// Shrinks the rectangle to the work area, then slides it inside. Example: with a work area
		/// of (0,0,1000,800) and bounds of (900,100,300,200), the size fits and Right is 1200, so X
		/// moves back by 200 to 700. Shrinking first keeps the slide from pushing it past the left
		/// or top edge.
		/// </summary>
		public static Rectangle AdjustToScreen(Rectangle bounds)
		{
			Rectangle rect = new Rectangle(bounds.Location, bounds.Size);
			Rectangle screen = SystemInformation.WorkingArea;

			if (rect.Width > screen.Width) rect.Width = screen.Width;
			if (rect.Height > screen.Height) rect.Height = screen.Height;

			if (rect.X < screen.X) rect.X = screen.X;
			if (rect.Y < screen.Y) rect.Y = screen.Y;

			if (rect.Right > screen.Right) rect.X -= rect.Right - screen.Right;
			if (rect.Bottom > screen.Bottom) rect.Y -= rect.Bottom - screen.Bottom;

			return rect;
		}

		#endregion Adjust bounds to screen

		#region Other tmp

		/// <summary>
		/// Pairs buttons with controls by index, so controls needs at least as many entries. Each
		/// button starts 1 pixel higher and is 2 pixels taller than its control.
		/// </summary>
		public static void AdjustBrowseButtons(Button[] buttons, Control[] controls)
		{
			for (int i = 0; i < buttons.Length; i++)
			{
				Control control = controls[i];
				Button button = buttons[i];
				button.Top = control.Top - 1;
				button.Height = control.Height + 2;
			}
		}

		/// <summary>
		/// Hide duplicated separators
		/// </summary>
		/// <param name="collection">ContextMenuStrip.ToolStripItemCollection</param>
		public static void HideDoubleSeparators(ICollection collection)
		{
			if (collection.Count == 0)
				return;

			foreach (ToolStripItem item in collection)
			{
				if (item is ToolStripSeparator)
					item.Available = true;
			}

			// A separator is shown only if an available non-separator item came after the previous
			// separator; because foundAvailable starts true, a leading separator is hidden.
			// Example: Sep, A, Sep, Sep, B, Sep ends as A, Sep, B after the final step.
			bool foundAvailable = true;
			ToolStripItem last = null;
			foreach (ToolStripItem item in collection)
			{
				if (item is ToolStripSeparator)
				{
					item.Visible = !foundAvailable;
					foundAvailable = true;
				}
				else if (item.Available)
				{
					foundAvailable = false;
				}

				if (item.Available)
					last = item;

			}

			// Hidden separators read as unavailable, so last is the last shown item, and a
			// separator in that place is dropped.
			if (last != null && last is ToolStripSeparator)
				last.Available = false;
		}

		#region FastSetNodeText

		/// <summary>
		/// Sequential layout mirroring the native tree-view item; mask tells the control which
		/// fields to read, here only the text.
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

		/// <summary>
		/// For a node in a tree, writes the managed text field by reflection (falling back to Text
		/// if the field is absent), then sends TVM_SETITEM to update the native item. Equal text
		/// returns at once; a node outside any tree just uses Text.
		/// </summary>
		public static void SetNodeText(TreeNode node, string text)
		{
			if (node.Text.Equals(text))
				return;

			if (node.TreeView == null)
			{
				node.Text = text;
				return;
			}

			FieldInfo textField = node.GetType().GetField("text", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
			if (textField != null)
				textField.SetValue(node, text);
			else
				node.Text = text;

			TV_ITEM item = new TV_ITEM();
			item.hItem = node.Handle;
			// A zero handle means the native item does not exist yet, so only the managed text
			// changes.
			if (item.hItem != IntPtr.Zero)
			{
				item.mask = TVIF_TEXT;
				// The unmanaged copy is freed right after, since SendMessage returns only once the
				// control has handled the message.
				item.pszText = Marshal.StringToHGlobalAuto(text);
				SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, ref item);
				Marshal.FreeHGlobal(item.pszText);
			}
		}

		#endregion FastSetNodeText

		#endregion Other tmp
	}
}
