/*
 * Wraps a raw window handle as an IWin32Window, for example to serve as a dialog owner. The
 * SendMessage overloads forward to user32 and pass zero for any omitted wParam or lParam.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Utils
{
    internal class parentWindow : IWin32Window
    {
        private IntPtr _handle;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr vParam, IntPtr lParam);

        public parentWindow(IntPtr handle)
        {
            _handle = handle;
        }
        public IntPtr Handle
        {
            get { return _handle; }
        }

        public int SendMessage(int Message)
        {
            return SendMessage(_handle, Message, IntPtr.Zero, IntPtr.Zero);
        }
        public int SendMessage(int Message, IntPtr vParam)
        {
            return SendMessage(_handle, Message, vParam, IntPtr.Zero);
        }
        public int SendMessage(int Message, IntPtr vParam, IntPtr lParam)
        {
            return SendMessage(_handle, Message, vParam, lParam);
        }

        /// <summary>
        /// Walks up the Parent chain and returns the nearest Form, or null if there is none. The
        /// control itself is not tested, so passing a Form yields its parent Form or null.
        /// </summary>
        public static Form GetOwnerForm(Control ctrl)
        {
            if (ctrl.Parent == null)
                return null;
            if (ctrl.Parent is Form)
                return (Form)ctrl.Parent;
            return GetOwnerForm(ctrl.Parent);
        }

    }



}
