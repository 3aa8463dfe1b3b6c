/*
 * Shows a progress dialog on its own STA background thread, so the dialog keeps painting while the
 * caller's thread is busy. The constructor starts that thread, waits until the dialog exists and
 * has a handle, then sets the parent form as owner and shows a wait cursor. Later calls change the
 * dialog through Invoke, which runs them on the dialog's thread. Close, or Dispose when Close was
 * not called, ends the dialog, restores the cursor and activates the parent again. When the parent
 * is activated, the dialog is brought back in front of it.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using C1.Util.Win7;

namespace DocToHelpUI
{
    /// <summary>
    /// Form with progress indicator.
    /// </summary>
    public class ProgressForm : IDisposable
    {
        /// <summary>
        /// ShowStatus treats this position as complete.
        /// </summary>
        public const int MaxProgressValue = 100;
        public const int WorkaroundDelayWhileProgress = 500;
        public const int DelayAfterPogress = 500;

        private ProgressBarForm _current;
        private Thread _thread;
        private Form _form;
        private Cursor _cursor;
        private bool _closed;

        /// <summary>
        /// Creates the instance of the class.
        /// </summary>
        /// <param name="form">Parent form.</param>
        public ProgressForm(Form form, string info)
        {
            _form = form;
            if (_form != null)
            {
                _form.Activated += new EventHandler(_form_Activated);
            }
            _thread = new Thread(delegate(object information)
            {
                // ShowDialog blocks this thread until the dialog closes; the using block then
                // disposes it and the thread ends.
                using (_current = new ProgressBarForm())
                {
                    _current.ShowStatus((string)information);
                    if (TaskBar.RunningOnWin7)
                    {
                        _current.ShowInTaskbar = true;
                    }
                    _current.ShowDialog();
                }
            });

            // Windows Forms needs an STA thread, and as a background thread it does not keep the
            // process alive.
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.IsBackground = true;
            _thread.Start(info);
            // Polls every 10 ms until the other thread has created the dialog and its handle,
            // which Invoke and OwnerHandle need.
            while (_current == null || !_current.IsHandleCreated)
            {
                System.Threading.Thread.Sleep(10);
            }

            if (_form != null)
            {
                _current.OwnerHandle = form.Handle;
                _cursor = _form.Cursor;
                // The previous cursor is kept so that Close can restore it.
                _form.Cursor = Cursors.WaitCursor;
            }
        }

        void _form_Activated(object sender, EventArgs e)
        {
            // Except on Windows 7, the dialog is activated on its own thread, with LockActivation
            // set around the call.
            if (_current.IsHandleCreated && !TaskBar.RunningOnWin7)
            {
                _current.LockActivation = true;
                _current.Invoke((EventHandler)((a, b) => { _current.Activate(); }));
                _current.LockActivation = false;
            }
        }

        /// <summary>
        /// Show status message.
        /// </summary>
        /// <param name="info">The message.</param>
        public void ShowStatus(string info)
        {
            if (_current.IsHandleCreated)
            {
                _current.Invoke((EventHandler)((a, b) => { _current.ShowStatus(info); }));
            }
        }

        /// <summary>
        /// Progress indicator position.
        /// </summary>
        /// <param name="position">The position.</param>
        public void ShowStatus(int position)
        {
            if (_current.IsHandleCreated)
            {
                _current.Invoke((EventHandler)((a, b) => { _current.ShowStatus(position); }));
                // Reaching MaxProgressValue blocks the caller for DelayAfterPogress, 500 ms,
                // before it returns.
                if (position == ProgressForm.MaxProgressValue)
                {
                    System.Threading.Thread.Sleep(DelayAfterPogress);
                }
            }
        }

        /// <summary>
        /// Indicates whether user may cancel action.
        /// </summary>
        public bool AllowCancel
        {
            get { return _current.AllowCancel; }
            set
            {
                // The setter runs on the dialog's thread, while the getter reads the dialog
                // directly.
                _current.Invoke((EventHandler)((a, b) => { _current.AllowCancel = value; }));
            }
        }

        public bool Cancelled
        {
            get { return _current.Cancelled; }
        }

        /// <summary>
        /// Next position after timer finished.
        /// </summary>
        public int NextPosition
        {
            get { return _current.NextPosition; }
            set { _current.NextPosition = value; }
        }

        /// <summary>
        /// Close the form.
        /// </summary>
        public void Close()
        {
            // Marking this first lets Dispose skip a second Close.
            _closed = true;
            if (_form != null)
            {
                _form.Activated -= new EventHandler(_form_Activated);
            }
            // AllowClose is set before closing, and the close itself runs on the dialog's thread.
            _current.AllowClose = true;
            _current.Invoke((EventHandler)((a, b) => { _current.Close(); }));
            if (_form != null)
            {
                _form.Cursor = _cursor;
                _form.Activate();
            }
        }

        /// <summary>
        /// Gets or sets timer length (ms).
        /// </summary>
        public int StepTime
        {
            get { return _current.StepTime; }
            set { _current.StepTime = value; }
        }

        /// <summary>
        /// Closes the dialog at the end of a using block when the caller did not call Close.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (!_closed)
            {
                Close();
            }
        }
    }
}
