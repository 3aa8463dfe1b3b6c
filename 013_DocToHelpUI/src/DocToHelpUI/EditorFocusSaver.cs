/*
 * Returns keyboard focus to the XHTML editor after the user works with the ribbon or comes back to
 * the application. All state is static: Connect hooks the ribbon and its form, and the Editor
 * setter attaches to the current editor. When the editor loses focus to the ribbon, the next
 * ribbon selection, click or text submission gives focus back to it. When the form is deactivated
 * while an editor page holds focus, the next activation does the same.
 */
namespace DocToHelpUI
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using C1.Win.C1Ribbon;


    internal class EditorFocusSaver
    {
        [DllImport("user32.dll")]
        static extern IntPtr GetFocus();

        private static XHTMLEditor _editor;

        /// <summary>
        /// Set when the editor lost focus directly to the ribbon.
        /// </summary>
        private static bool _restoreFocus = false;
        /// <summary>
        /// Set when the form was deactivated while an editor page held focus inside the tab
        /// control.
        /// </summary>
        private static bool _activateEditor = false;

        /// <summary>
        /// Connects to the events of the ribbon and its form.
        /// </summary>
        /// <param name="ribbon">The ribbon.</param>
        public static void Connect(C1Ribbon ribbon)
        {
            // The ribbon must already be on a form, because this hooks that form's events.
            var form = ribbon.FindForm();

            form.Deactivate += new EventHandler(form_Deactivate);
            form.Activated += new EventHandler(form_Activated);
            ribbon.RibbonEvent += new RibbonEventHandler(ribbon_RibbonEvent);
        }

        public static XHTMLEditor Editor
        {
            get { return _editor; }
            set
            {
                // Resetting this means a ribbon event that follows an editor switch does not move
                // focus to the new editor.
                _restoreFocus = false;
                // disconnect old editor
                if (_editor != null)
                {
                    // Removing a newly built delegate works because delegates to the same static
                    // method compare equal.
                    _editor.FocusOut -= new EventHandler(_editor_FocusOut);
                }

                // set new editor
                _editor = value;

                // connect new editor
                if (_editor != null)
                {
                    _editor.FocusOut += new EventHandler(_editor_FocusOut);
                }
            }
        }

        private static void form_Deactivate(object sender, EventArgs e)
        {
            D2HMainForm mainForm = _editor == null ? null : _editor.FindForm() as D2HMainForm;
            _activateEditor = mainForm != null && mainForm.TabControl.ContainsFocus && mainForm.SelectedPage is D2HEditorPage;
        }

        private static void form_Activated(object sender, EventArgs e)
        {
            if (_activateEditor)
            {
                RestoreFocus();
            }
        }

        private static void ribbon_RibbonEvent(object sender, RibbonEventArgs e)
        {
            if (!_restoreFocus)
                return;

            switch (e.EventType)
            {
                case RibbonEventType.ItemSelected:
                case RibbonEventType.ItemClicked:
                case RibbonEventType.ComboBoxTextSubmitted:
                case RibbonEventType.ButtonTextSubmitted:
                    RestoreFocus();
                    break;
            }
        }

        private static void _editor_FocusOut(object sender, EventArgs e)
        {
            Control focusedControl = null;
            
            IntPtr focusHWND = IntPtr.Zero;
            try
            {
                // GetFocus gives the focused window of this thread. Control.FromHandle returns
                // null when that window is not a .NET control.
                focusHWND = GetFocus();
            }
            catch (EntryPointNotFoundException) { } // no such call here (Mono on Linux): the same as no focus
            if (focusHWND != IntPtr.Zero)
            {
                focusedControl = Control.FromHandle(focusHWND);
            }

            // Restoring is turned on only when focus moved to the ribbon itself; focus moving
            // anywhere else turns it off.
            _restoreFocus = focusedControl != null && focusedControl is C1.Win.C1Ribbon.C1Ribbon;
        }

        private static void RestoreFocus()
        {
            // Both flags are cleared first, so one restore request gives at most one focus change.
            _activateEditor = false;
            _restoreFocus = false;
            if (_editor == null)
                return;

            D2HMainForm mainForm = _editor.FindForm() as D2HMainForm;
            // Focus is given only when the editor's main form shows an editor page and is not
            // minimized.
            if (mainForm != null && mainForm.SelectedPage is D2HEditorPage &&
                mainForm.WindowState != FormWindowState.Minimized)
            {
                _editor.Focus();
            }
        }
    }
}
