/*
 * Keeps at most one style sheet editor alive and hands it out on demand, choosing between a
 * control docked in the main form and a separate form from a saved user setting. GetEditor creates
 * the editor lazily and subscribes to its close event; that handler unsubscribes, closes and
 * disposes the editor if it is a form, and clears the shared instance so the next call builds a
 * fresh one. Changing the docked setting while an editor is open moves its editing context into a
 * new editor of the other kind and closes the old one.
 */
using System;
using System.Windows.Forms;
using DocToHelpUI;

namespace CSSEditor
{
    internal static class StyleSheetEditorProvider
    {
        /// <summary>
        /// The shared editor, null when none is open; set by GetEditor or the Docked setter and
        /// cleared by EditorClosed.
        /// </summary>
        private static IStyleSheetEditor _runningInstance;

        public static IStyleSheetEditor RunningInstance
        {
            get
            {
                return _runningInstance;
            }
        }

        public static bool Docked
        {
            get
            {
                return DocToHelpUI.Properties.Settings.Default.DockStylesCollectionWindow;
            }

            set
            {
                // Only a real change does anything, so assigning the current value leaves an open
                // editor untouched.
                if (DocToHelpUI.Properties.Settings.Default.DockStylesCollectionWindow != value)
                {
                    DocToHelpUI.Properties.Settings.Default.DockStylesCollectionWindow = value;

                    if (_runningInstance != null)
                    {
                        IStyleSheetEditor newInstance = CreateEditor();
                        _runningInstance.CopyEditingContextTo(newInstance);
                        // Other subscribers are dropped and only this provider's handler is
                        // attached, so closing the old editor runs EditorClosed against it.
                        _runningInstance.ClearEditorClosedEvent();
                        _runningInstance.EditorClosed += new EventHandler(EditorClosed);
                        _runningInstance.CloseEditor();
                        // Reassigned only after CloseEditor, so a close event raised during that
                        // call still finds the old editor here.
                        _runningInstance = newInstance;
                        _runningInstance.EditorClosed -= new EventHandler(EditorClosed);
                        _runningInstance.EditorClosed += new EventHandler(EditorClosed);
                        _runningInstance.ShowOrActivate();
                    }
                }
            }
        }

        public static IStyleSheetEditor GetEditor()
        {
            if (_runningInstance == null)
            {
                _runningInstance = CreateEditor();
                _runningInstance.EditorClosed -= new EventHandler(EditorClosed);
                _runningInstance.EditorClosed += new EventHandler(EditorClosed);
            }

            return _runningInstance;
        }

        public static void HideRunningEditor()
        {
            if (_runningInstance != null)
            {
                _runningInstance.IsEditorVisible = false;
            }
        }

        public static void CloseRunningEditor()
        {
            if (_runningInstance != null)
            {
                _runningInstance.CloseEditor();
            }
        }

        private static void EditorClosed(object sender, EventArgs e)
        {
            _runningInstance.EditorClosed -= new EventHandler(EditorClosed);

            if (_runningInstance is Form)
            {
                CloseForm(_runningInstance as Form);
            }

            _runningInstance = null;
        }

        private static IStyleSheetEditor CreateEditor()
        {
            // The setting is read at creation, and the Docked setter stores the new value first,
            // so it gets an editor of the new kind.
            if (Docked)
            {
                return D2HMainForm.FindMainForm().StyleRulesCollectionDockControl;
            }
            else
            {
                return new StyleRulesCollectionEditorForm(StyleGridMode.StyleList, new string[0]);
            }
        }

        private static void CloseForm(Form form)
        {
            if (form != null)
            {
                // A call from another thread is marshalled onto the thread that owns the form's
                // handle, and the close runs there.
                if (form.InvokeRequired)
                {
                    form.Invoke((MethodInvoker)(() => CloseForm(form)));
                    return;
                }

                form.Close();
                if (form.IsHandleCreated && !form.Disposing && !form.IsDisposed)
                {
                    form.Dispose();
                }
                form = null;
            }
        }
    }
}
