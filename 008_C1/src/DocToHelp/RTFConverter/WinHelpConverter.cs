using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace C1.DocToHelp.RTFConverter
{
    /// <summary>
    /// COM object to convert the Windows Help file into DocToHelp project.
    /// </summary>
    [ComVisible(true), Guid("27644639-6176-4fcb-93b8-d54c2c2d0f3e")]
    public class WinHelpConverter : IWinHelpConverter
    {
        /// <summary>
        /// The wizard is built once per converter object and disposed at the end of Run, so each
        /// instance supports only one Run call.
        /// </summary>
        WizardDialog _dlg;

        /// <summary>
        /// Initializes a new instance of the <see cref="WinHelpConverter"/> class.
        /// </summary>
        public WinHelpConverter()
        {
            _dlg = new WizardDialog();
        }

        /// <summary>
        /// Runs the wizard.
        /// </summary>
        /// <param name="hWnd">The window handle of the parent window.</param>
        /// <param name="isRoboHelp">True if RoboHelp content, otherwise false.</param>
        /// <param name="d2h">The DocToHelp object.</param>
        /// <returns>
        /// The path of the converted DocToHelp project.
        /// </returns>
        public string Run(IntPtr hWnd, bool isRoboHelp, object d2h)
        {
            _dlg.IsRoboHelp = isRoboHelp;
            _dlg.D2H = d2h;

            // The dialog is shown modally, owned by the caller's native window, so it stays in
            // front of that window until closed.
            _dlg.ShowDialog(new ParentWindow(hWnd));
            string strProject = _dlg.ConvertedProject;
            // ConvertedProject is read before Dispose because the dialog cannot be used once it
            // has been disposed.
            _dlg.Dispose();

            return strProject;
        }

    #region ** nested classes

        /// <summary>
        /// Wraps a raw window handle so that ShowDialog can take a native window as its owner.
        /// </summary>
        internal class ParentWindow : IWin32Window
        {
            IntPtr _handle;

            public ParentWindow(IntPtr handle)
            {
                _handle = handle;
            }

            public IntPtr Handle
            {
                get
                {
                    return _handle;
                }
            }
        }


    #endregion
    }
}
