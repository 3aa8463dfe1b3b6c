/*
 * Static Windows Forms helpers for sizing and tidying UI: picking a default font from the
 * display's vertical DPI, removing system-menu entries, fitting a rectangle into the screen's
 * working area, aligning browse buttons with their controls, and collapsing repeated ToolStrip
 * separators. SetNodeText changes a tree node's text through reflection plus a direct TVM_SETITEM
 * message. Native user32 and GDI32 calls carry catch blocks that fall back or return when the
 * library or entry point is missing.
 */
namespace C1.Util
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Collections;

    internal class UIUtils
    {
        /// <summary>
        /// Index passed to GetDeviceCaps for vertical pixels per logical inch.
        /// </summary>
        private const int LOGPIXELSY = 90;
        private const int MF_BYPOSITION = 0x400;
        private const int MF_REMOVE = 0x1000;
        private const int MF_DISABLED = 0x00000002;
        [DllImport("user32.Dll")]
        private static extern IntPtr RemoveMenu(int hMenu, int nPosition,
                    int wFlags);
        [DllImport("User32.Dll")]
        private static extern IntPtr GetSystemMenu(int hWnd, bool bRevert);
        [DllImport("User32.Dll")]
        private static extern IntPtr GetMenuItemCount(int hMenu);
        [DllImport("User32.Dll")]
        private static extern IntPtr DrawMenuBar(int hwnd);

        // start of TreeNode properties
        private const int TV_FIRST = 0x1100;
        /// <summary>
        /// 0x1100 + 63 = 0x113F.
        /// </summary>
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
        /// <summary>
        /// Laid out in field order to match the native tree-view item record that TVM_SETITEM
        /// reads; only mask, hItem and pszText are filled in below.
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
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg,
            IntPtr wParam, ref TV_ITEM tvi);
        // end of TreeNode properties
        #region System.Drawing and System.Windows.Forms
        [DllImport("GDI32.DLL", CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateIC(string lpszDriverName, IntPtr
            lpszDeviceName,
            IntPtr lpszOutput, IntPtr lpInitData);
        [DllImport("GDI32.DLL")]
        private static extern int GetDeviceCaps(IntPtr hDC, int index);
        [DllImport("GDI32.DLL")]
        private static extern bool DeleteDC(IntPtr hDC);
        #endregion
        /// <summary>
        /// Reads the display's vertical DPI through an information context that is deleted right
        /// after. Above 125, a 6.75-point Tahoma is returned (for example at 144 DPI); at 96 or 120
        /// the system menu font is returned.
        /// </summary>
        public static Font GetDefaultFont()
        {
            int dpiY;
            try
            {
                IntPtr infoContext = CreateIC("DISPLAY", IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                dpiY = GetDeviceCaps(infoContext, LOGPIXELSY);
                DeleteDC(infoContext);
            }
            catch (DllNotFoundException)
            {
                // Off Windows the display's resolution comes from the screen's graphics.
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    dpiY = (int)graphics.DpiY;
                }
            }
            if (dpiY > 125)
            {
                return new Font("Tahoma", (float)6.75, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
            }
            else
            {
                return (System.Windows.Forms.SystemInformation.MenuFont);
            }


        }
        /// <summary>
        /// Removes the last two system-menu entries by position. With 7 items, index 6 goes first
        /// and then 5, an order that keeps the second index valid. DrawMenuBar then redraws the
        /// frame so the change shows.
        /// </summary>
        public static void DisableCloseButton(Form form)
        {
            IntPtr hMenu, menuItemCount;

            int hwnd = form.Handle.ToInt32();
            try
            {
                hMenu = GetSystemMenu(hwnd, false);
            }
            catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException)
            {
                // Without user32 (Mono on Linux) there is no system menu to change: the close
                // button stays.
                return;
            }
            menuItemCount = GetMenuItemCount(hMenu.ToInt32());
            RemoveMenu(hMenu.ToInt32(), menuItemCount.ToInt32() - 1, MF_BYPOSITION | MF_DISABLED);
            RemoveMenu(hMenu.ToInt32(), menuItemCount.ToInt32() - 2, MF_BYPOSITION | MF_DISABLED);
            DrawMenuBar(form.Handle.ToInt32());
        }

        /// <summary>
        /// Returns a copy of bounds shrunk and moved to fit SystemInformation.WorkingArea. Size is
        /// clamped first, so the later shift left or up can't push the rectangle past the left or
        /// top edge. Example: working area 0,0,1920x1040 and bounds 1800,100,400x300 give Right
        /// 2200, so X becomes 1520.
        /// </summary>
        public static Rectangle AdjustToScreen(Rectangle bounds)
        {
            Rectangle newBounds = new Rectangle(bounds.Location, bounds.Size);
            Rectangle workingArea = SystemInformation.WorkingArea;

            // Ensure we haven't gotten too big
            if (newBounds.Width > workingArea.Width)
            {
                newBounds.Width = workingArea.Width;
            }
            if (newBounds.Height > workingArea.Height)
            {
                newBounds.Height = workingArea.Height;
            }

            // Ensure we're not off to the left or top
            if (newBounds.X < workingArea.X)
            {
                newBounds.X = workingArea.X;
            }
            if (newBounds.Y < workingArea.Y)
            {
                newBounds.Y = workingArea.Y;
            }

            // Ensure we're not off to the right or bottom
            // Order is important here..
            if (newBounds.Right > workingArea.Right)
            {
                newBounds.X -= (newBounds.Right - workingArea.Right);
            }
            if (newBounds.Bottom > workingArea.Bottom)
            {
                newBounds.Y -= (newBounds.Bottom - workingArea.Bottom);
            }

            return newBounds;
        }

        /// <summary>
        /// Pairs buttons[i] with controls[i], so controls needs at least as many entries as
        /// buttons. Each button reaches one pixel above and below its control: a control at Top 20
        /// with Height 21 gives a button at 19 with Height 23.
        /// </summary>
        public static void AdjustBrowseButtons(Button[] buttons, Control[] controls)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                Button button = buttons[i];
                Control control = controls[i];

                button.Top = (control.Top - 1);
                button.Height = (control.Height + 2);
            }

        }

        #region contextmenu
        /// <summary>
        /// Every item must be a ToolStripItem because of the foreach cast. The first pass makes all
        /// separators available again, so a previous call's hiding is undone before recomputing.
        /// </summary>
        public static void HideDoubleSeparators(ICollection collection)
        {
            if (collection.Count == 0)
            {
                return;
            }

            foreach (ToolStripItem item in collection)
            {
                if (item is ToolStripSeparator)
                {
                    item.Available = true;
                }
            }

            // Starts true so a leading separator is hidden. A separator that follows another
            // separator, or follows only unavailable items, is hidden. An unavailable ordinary
            // item doesn't reset the flag, so separators around it collapse to one. Example: Sep,
            // A, Sep, Sep, B, Sep ends as A, Sep, B once the trailing separator is dropped below.
            bool prevIsSeparator = true;
            ToolStripItem current = null;
            foreach (ToolStripItem item in collection)
            {
                if (item is ToolStripSeparator)
                {
                    item.Visible = !prevIsSeparator;
                    prevIsSeparator = true;
                }
                else if (item.Available)
                {
                    prevIsSeparator = false;
                }

                if (item.Available)
                {
                    current = item;
                }
            }
            // current is the last item still available, so a trailing separator is removed here.
            if ((current != null) && (current is ToolStripSeparator))
            {
                current.Available = false;
            }
        }
        #endregion

        /// <summary>
        /// Sets a node's text in the managed TreeNode and, when the native item exists, in the
        /// tree-view control itself. Unchanged text returns early, and a node outside a tree only
        /// needs its Text property.
        /// </summary>
        public static void SetNodeText(TreeNode node, string text)
        {
            if (node.Text.Equals(text))
            {
                return;
            }

            if (node.TreeView == null)
            {
                node.Text = text;
                return;
            }

            //Hack to work around the problem of handling text
            //for root nodes in TreeView, see it at:
            //http://support.microsoft.com/default.aspx?scid=kb;en-us;308537&sd=tech
            FieldInfo fi = node.GetType().GetField("text", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            // When the field is found, its value is set directly instead of through the Text
            // setter; otherwise Text is set normally.
            if (fi != null)
            {
                fi.SetValue(node, text);
            }
            else
            {
                node.Text = text;
            }

            //Node in treeview won't be updated even if we set its' Text property,
            //it's only happens to root node, we have to send message to node directly to work around.
            TV_ITEM TVi = new TV_ITEM();
            TVi.hItem = node.Handle;
            // A zero handle means the native item doesn't exist yet, so no message is sent.
            if (TVi.hItem != (IntPtr)0)
            {
                TVi.mask = TVIF_TEXT;
                // The text is copied to unmanaged memory for the message and freed right after,
                // since SendMessage returns only once the control has handled it.
                TVi.pszText = Marshal.StringToHGlobalAuto(text);
                SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, ref TVi);
                Marshal.FreeHGlobal(TVi.pszText);
            }
        }

    }
}
