/*
 * Static WinForms helpers, several of which call Win32 directly through P/Invoke. They pick a
 * dialog font from the screen's vertical DPI, remove system-menu items, keep a rectangle inside
 * the working area, align buttons with neighbouring controls, hide redundant tool-strip separators
 * and rename a tree node by sending TVM_SETITEM to the native tree view. The methods share no
 * state; each gets everything it needs from its arguments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;

namespace C1.Util
{
	// ReSharper disable UnusedMember.Local
	// ReSharper disable UnusedVariable
	internal class UIUtils
	{
		/// <summary>
		/// GetDeviceCaps index that returns the screen's logical pixels per inch along the vertical
		/// axis.
		/// </summary>
		const int LOGPIXELSY = 90;
		const int MF_BYPOSITION = 0x400;
		const int MF_REMOVE = 0x1000;
		const int MF_DISABLED = 0x00000002;

		[DllImport("user32.Dll")]
		static extern IntPtr RemoveMenu(int hMenu, int nPosition,
			long wFlags);
		[DllImport("User32.Dll")]
		static extern IntPtr GetSystemMenu(int hWnd, bool bRevert);
		[DllImport("User32.Dll")]
		static extern IntPtr GetMenuItemCount(int hMenu);
		[DllImport("User32.Dll")]
		static extern IntPtr DrawMenuBar(int hwnd);

		const int TV_FIRST = 0x1100;      //TreeView messages

		const int TVM_SETITEM = (TV_FIRST + 63);

		const int TVIF_TEXT = 0x0001;
		const int TVIF_IMAGE = 0x0002;
		const int TVIF_PARAM = 0x0004;
		const int TVIF_STATE = 0x0008;
		const int TVIF_HANDLE = 0x0010;
		const int TVIF_SELECTEDIMAGE = 0x0020;
		const int TVIF_CHILDREN = 0x0040;

		const int TVIS_SELECTED = 0x0002;
		const int TVIS_CUT = 0x0004;
		const int TVIS_DROPHILITED = 0x0008;
		const int TVIS_BOLD = 0x0010;
		const int TVIS_EXPANDED = 0x0020;
		const int TVIS_EXPANDEDONCE = 0x0040;

		const int TVIS_OVERLAYMASK = 0x0F00;
		const int TVIS_STATEIMAGEMASK = 0xF000;
		const int TVIS_USERMASK = 0xF000;

		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, ref TV_ITEM tvi);

		/// <summary>
		/// Sequential layout with CharSet.Auto, so pszText points to a string in the platform's
		/// native character width, matching Marshal.StringToHGlobalAuto.
		/// </summary>
		[StructLayoutAttribute(LayoutKind.Sequential, CharSet=CharSet.Auto)] 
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
		};


		[DllImport("GDI32.DLL", EntryPoint="CreateICW", ExactSpelling=true, CharSet=CharSet.Unicode)] 
		static extern IntPtr CreateIC(string lpszDriverName, IntPtr lpszDeviceName, IntPtr lpszOutput, IntPtr lpInitData); 

		[DllImport("GDI32.DLL", ExactSpelling=true)] 
		static extern int GetDeviceCaps(IntPtr hDC, int index); 

		[DllImport("GDI32.DLL", ExactSpelling=true)] 
		static extern bool DeleteDC(IntPtr hDC); 

 
		public static Font GetDefaultFont()
		{
			// An information context on the display is enough to query its DPI and is deleted
			// immediately after the query. Example: at 96 DPI the menu font is used; at 144 DPI it
			// is Tahoma 6.75 pt.
			IntPtr hdcScreen = CreateIC("DISPLAY", IntPtr.Zero, IntPtr.Zero, IntPtr.Zero); 
			int pixelsY = GetDeviceCaps(hdcScreen, LOGPIXELSY);
			DeleteDC(hdcScreen);

			return pixelsY > 125 ? 
				new Font("Tahoma", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0) : 
				SystemInformation.MenuFont;
		}

		public static void DisableCloseButton(Form form)
		{
			IntPtr hMenu;
			IntPtr menuItemCount;
 
			// Removes the system menu's last two entries by position, using the count read before
			// either removal, then redraws the menu bar so the change shows.
			hMenu = GetSystemMenu(form.Handle.ToInt32(), false);
			menuItemCount = GetMenuItemCount(hMenu.ToInt32());
			RemoveMenu(hMenu.ToInt32(), menuItemCount.ToInt32() - 1, MF_BYPOSITION + MF_DISABLED);
			RemoveMenu(hMenu.ToInt32(), menuItemCount.ToInt32() - 2, MF_BYPOSITION + MF_DISABLED);
			DrawMenuBar(form.Handle.ToInt32());
		}

		public static Rectangle AdjustToScreen(Rectangle bounds)
		{
			// Size is clamped first, so the following shifts can always fit the rectangle.
			// Example: working area 0,0,1024x768 and bounds 900,100,300x200 give Right 1200, so X
			// moves back by 176 to 724.
			Rectangle adjustedBounds = new Rectangle(bounds.Location, bounds.Size);
 
			Rectangle workingArea = SystemInformation.WorkingArea;
 
			if (adjustedBounds.Width > workingArea.Width)
				adjustedBounds.Width = workingArea.Width;
 
			if (adjustedBounds.Height > workingArea.Height)
				adjustedBounds.Height = workingArea.Height;
 
			if (adjustedBounds.X < workingArea.X)
				adjustedBounds.X = workingArea.X;
			if (adjustedBounds.Y < workingArea.Y)
				adjustedBounds.Y = workingArea.Y;
 
			if (adjustedBounds.Right > workingArea.Right)
				adjustedBounds.X -= (adjustedBounds.Right - workingArea.Right);
			if (adjustedBounds.Bottom > workingArea.Bottom)
				adjustedBounds.Y -= (adjustedBounds.Bottom - workingArea.Bottom);
 
			return adjustedBounds;
		}

		public static void AdjustBrowseButtons(Button[] buttons, Control[] controls)
		{
			// Arrays are paired by index, so controls must be at least as long as buttons. Each
			// button starts 1 pixel above its control and is 2 pixels taller, covering the
			// control's edges.
			for (int n = 0; n < buttons.Length; n++)
			{
				Button button = buttons[n];
				Control control = controls[n];
				button.Top = control.Top - 1;
				button.Height = control.Height + 2;
			}
		}

		/// <summary>
		/// IF you add controls to a toolstrip AND
		/// set their visibility on demand (when they are added/removed)
		/// THEN you get doubled separators. This method solves the issue
		/// by setting the Available property to false for double separators.
		/// </summary>
		/// <param name="collection">tool strip items collection</param>
		public static void HideDoubleSeparators(ICollection collection)
		{
			if (collection.Count == 0)
				return;
			// Separators are reset first, so hiding decisions from a previous call don't carry
			// over.
			foreach (ToolStripItem item in collection)
				if (item is ToolStripSeparator)
					item.Available = true;

			// add is true until an available non-separator appears, so a separator is hidden when
			// it is leading or follows another separator. Example: [Sep, A, Sep, Sep, B, Sep]
			// hides the first and the third, and the final check hides the trailing one.
			bool add = true;
			ToolStripItem last = null;
			foreach (ToolStripItem item in collection)
			{
				if (item is ToolStripSeparator)
				{
					item.Visible = !add;
					add = true;
				}
				else if (item.Available)
					add = false;

				if (item.Available)
					last = item;
			}

			if (last != null && last is ToolStripSeparator)
				last.Available = false;
		}

		/// <summary>
		/// Using this method allows avoid of call up to 4 Handle 
		/// asserts in debug mode under high DPI resolution.
		/// </summary>
		/// <param name="node">node</param>
		/// <param name="text">text</param>
		public static void SetNodeText(TreeNode node, string text)
		{
			// Unchanged text exits early. A node that is not in a tree has no native item, so its
			// property is set directly.
			if (node.Text.Equals(text)) return;
			if (node.TreeView == null)
			{
				node.Text = text;
				return;
			}

			// Writes the backing field so the managed text changes without going through the Text
			// setter. The native item is then updated separately below.
			FieldInfo fi = node.GetType().GetField("text", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (fi != null)
				fi.SetValue(node, text);
			else
				node.Text = text;

			TV_ITEM tvi = new TV_ITEM();
			tvi.hItem = node.Handle;
			if (new HandleRef(tvi, tvi.hItem).Handle == IntPtr.Zero)
				return;

			tvi.mask = TVIF_TEXT;
			// The unmanaged copy only has to live for the synchronous SendMessage and is freed
			// right after it.
			tvi.pszText = Marshal.StringToHGlobalAuto(text);
			SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
			Marshal.FreeHGlobal(tvi.pszText);
		}
	}
	// ReSharper restore UnusedVariable
	// ReSharper restore UnusedMember.Local
}
