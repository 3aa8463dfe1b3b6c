/*
 * Wraps a raw native window handle in an IWin32Window so it can act as the owner of WinForms
 * dialogs.
 */
using System;

namespace TE
{
    class parentWindow : System.Windows.Forms.IWin32Window
    {
        private IntPtr m_handle;
        public parentWindow(IntPtr handle)
        {
            m_handle = handle;
        }
        #region IWin32Window Members
        public IntPtr Handle
        {
            get { return m_handle; }
        }
        #endregion
    }
}
