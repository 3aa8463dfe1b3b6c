/*
 * Static Windows Forms helpers that share no state. They pick a default UI font from the display's
 * vertical DPI, remove entries from a window's system menu, fit a rectangle into the working area,
 * align buttons to controls, tidy toolstrip separators and rename a tree node in place. Several of
 * them call user32 or GDI32 directly through the declarations below.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace C1.Util
{
	/// <summary>
	/// UI helper methods
	/// </summary>
	internal class UIUtils
	{
		private const int LOGPIXELSY = 90; // Logical pixels/inch in Y
		private const int MF_BYPOSITION = 1024;
		private const int MF_REMOVE = 4096;
		private const int MF_DISABLED = 2;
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

		[DllImport("user32.Dll")]
		private static extern IntPtr RemoveMenu(
			int hMenu,       // handle to menu
			int nPosition,   // menu item to delete
			int wFlags      // menu item flags
			);
		
		[DllImport("User32.Dll")]
		private static extern IntPtr GetSystemMenu(
			int hWnd,     // handle to window
			bool bRevert   // remove or rever to the default state
			);

		[DllImport("User32.Dll")]
		private static extern IntPtr GetMenuItemCount(
			int hMenu     // handle to menu
			);

		[DllImport("User32.Dll")]
		private static extern IntPtr DrawMenuBar(
			int hwnd	// handle to window
			);
		
		/// <summary>
		/// Mirrors the native tree-view item structure field by field in sequential layout, so
		/// SendMessage can pass it by reference. SetNodeText fills only mask, hItem and pszText.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		private struct TV_ITEM
		{
			public Int32 mask;
			public IntPtr hItem;
			public Int32 state;
			public Int32 stateMask;
			public IntPtr pszText;
			public Int32 cchTextMax;
			public Int32 iImage;
			public Int32 iSelectedImage;
			public Int32 cChildren;
			public IntPtr lParam;
		}

		[DllImport("user32.dll")]
		private static extern Int32 SendMessage(
			IntPtr hWnd,      // handle to destination window 
			Int32 wMsg,       // message
			IntPtr wParam,    // usually not used
			ref TV_ITEM tvi
			); // TreeView item

		[DllImport("GDI32.DLL", EntryPoint="CreateICW", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern IntPtr CreateIC
			(
			String lpszDriverName,  
			IntPtr lpszDeviceName,  
			IntPtr lpszOutput,  
			IntPtr lpInitData   
			);
		[DllImport("GDI32.DLL", ExactSpelling=true)]
		private static extern int GetDeviceCaps
			(
			IntPtr hDC,  
			int index   
			);
		[DllImport("GDI32.DLL", ExactSpelling=true)]
		private static extern bool DeleteDC
			(
			IntPtr hDC  
			);

		public static Font GetDefaultFont()
		{
			// An information context is enough to read the display's capabilities, and it is
			// deleted right away. At 96 pixels per inch the menu font is returned; at 144, which
			// is above 125, a 6.75 point Tahoma font is created instead.
			IntPtr h = CreateIC("DISPLAY",IntPtr.Zero,IntPtr.Zero,IntPtr.Zero); 
			int ppi = GetDeviceCaps(h,LOGPIXELSY); 
			DeleteDC(h); 
			if (ppi > 125)       
			{ 
				return new System.Drawing.Font("Tahoma", (float)6.75, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			} 
			else
			{
				return SystemInformation.MenuFont;
			}
		}
		
		public static void DisableCloseButton(Form form)
		{
			IntPtr hMenu;
			IntPtr uItemCount;
			
			IntPtr hWnd = form.Handle;
			hMenu = GetSystemMenu(hWnd.ToInt32(), false);
			uItemCount = GetMenuItemCount(hMenu.ToInt32());
			// Removes the last two system-menu entries by position, the last one first, so the
			// second index still points at an existing item.
			RemoveMenu(hMenu.ToInt32(), uItemCount.ToInt32() - 1, MF_BYPOSITION | MF_DISABLED);
			RemoveMenu(hMenu.ToInt32(), uItemCount.ToInt32() - 2, MF_BYPOSITION | MF_DISABLED);
			DrawMenuBar(form.Handle.ToInt32());
		}

		/// <summary>
		/// Adjust bounds to screen
		/// </summary>
		/// <param name="bounds">Bounds</param>
		public static Rectangle AdjustToScreen(Rectangle bounds)
		{
			Rectangle b = new Rectangle(bounds.Location, bounds.Size);
			Rectangle r = SystemInformation.WorkingArea;
			// Size is clamped before position, so shifting can never move the rectangle left of or
			// above the working area. In a 1024 x 768 area at the origin, bounds (900,100,300,200)
			// end at 1200, so X moves back by 176 to 724.
			if (b.Width > r.Width)
				b.Width = r.Width;
			if (b.Height > r.Height)
				b.Height = r.Height;
			if (b.X < r.X)
				b.X = r.X;
			if (b.Y < r.Y)
				b.Y = r.Y;
			if (b.Right > r.Right)
				b.X -= b.Right - r.Right;
			if (b.Bottom > r.Bottom)
				b.Y -= b.Bottom - r.Bottom;
			return b;
		}

		/// <summary>
		/// Adjust browse buttons
		/// </summary>
		public static void AdjustBrowseButtons(Button[] buttons, Control[] controls)
		{
			// Buttons and controls are paired by index, so controls needs at least as many entries
			// as buttons. Each button overhangs its control by one pixel above and one below.
			for (int i = 0; i < buttons.Length; i++)
			{
				Button button = buttons[i];
				Control control = controls[i];
				button.Top = control.Top - 1;
				button.Height = control.Height + 2;
			}
		}

		public static void HideDoubleSeparators(System.Collections.ICollection collection)
		{
			if (collection.Count == 0)
				return;
			// All separators are first made available again, so hiding done by an earlier call
			// does not carry over.
			foreach (System.Windows.Forms.ToolStripItem item in collection)
				if (item is System.Windows.Forms.ToolStripSeparator)
					item.Available = true;
			// Because lastVisible starts as true, leading separators are hidden. A separator shows
			// only if an available non-separator came after the previous separator. For [sep, A,
			// sep, sep, B], only A, the first middle separator and B stay visible.
			bool lastVisible = true;
			System.Windows.Forms.ToolStripItem lastAvailableItem = null;
			foreach (System.Windows.Forms.ToolStripItem item in collection)
			{
				if (item is System.Windows.Forms.ToolStripSeparator)
				{
					item.Visible = !lastVisible;
					lastVisible = true;
				}
				else if (item.Available)
					lastVisible = false;
				if (item.Available)
					lastAvailableItem = item;
			}
			// A separator that ends the list is removed as well.
			if (lastAvailableItem != null && lastAvailableItem is System.Windows.Forms.ToolStripSeparator)
				lastAvailableItem.Available = false;
		}

		/// <summary>
		/// Set node text
		/// </summary>
		/// <param name="node">Tree node</param>
		/// <param name="text">New node text</param>
		public static void SetNodeText(TreeNode node, string text)
		{
			if (node.Text.Equals(text))
				return;

			// Set new text
			if (node.TreeView == null)
			{
				node.Text = text;
				return;
			}

			FieldInfo fi;
			// Writing the private text field through reflection changes the stored text without
			// the parent update. If that field is not found, the Text setter is used instead.
			fi = node.GetType().GetField("text", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public); 
			if (fi != null)
				fi.SetValue(node, text);  // Without parent update
			else
				node.Text = text;  // With parent update
				
			// Refresh tree
			TV_ITEM tvi = new TV_ITEM();
			tvi.hItem = node.Handle;
			// A node without a native handle has no item to refresh. Otherwise TVM_SETITEM with
			// only TVIF_TEXT pushes the new string to the control. Because SendMessage is
			// synchronous, the unmanaged copy can be freed right after the call.
			if (tvi.hItem != IntPtr.Zero)
			{
				tvi.mask = TVIF_TEXT;
				tvi.pszText = Marshal.StringToHGlobalAuto(text);
				SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
				Marshal.FreeHGlobal(tvi.pszText);
			}
		}
	}
}
