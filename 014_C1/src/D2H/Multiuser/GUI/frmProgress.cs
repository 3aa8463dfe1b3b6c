/*
 * Hosts a team operation in the simple progress dialog and adds a file progress bar beneath it.
 * Two OperationProgress objects track a maximum and a position; only the file one drives a bar,
 * while the common one just holds its values. Message boxes and child dialogs requested from
 * another thread run on the dialog's thread through Invoke, which returns their result. Progress
 * updates are posted with BeginInvoke.
 */
using System;
using System.Windows.Forms;
using C1.D2H.Multiuser.Log;

namespace C1.D2H.Multiuser.GUI
{
	/// <summary>
	/// The progress dialog that team operations run in: frmProgressSimple with the error stack,
	/// file progress, message boxes and child dialogs of IErrorTracer. Calls from the operation's
	/// worker thread are marshalled to the dialog's thread.
	/// </summary>
	public class frmProgress : frmProgressSimple, IErrorTracer
	{
		ProgressBar _pgbFile;
		OperationProgress _fileProgress;
		OperationProgress _commonProgress;

		public frmProgress(IWin32Window owner) : base(owner)
		{
			_pgbFile = new ProgressBar();
			_pgbFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// The bar goes into a new strip below the existing client area. With a 300x100 client
			// it lands at (4, 102), 292 wide and 12 high, and the client grows to 300x118.
			_pgbFile.SetBounds(4, ClientSize.Height + 2, ClientSize.Width - 8, 12);
			ClientSize = new System.Drawing.Size(ClientSize.Width, ClientSize.Height + 18);
			Controls.Add(_pgbFile);
			_fileProgress = new OperationProgress(this, _pgbFile);
			_commonProgress = new OperationProgress(this, null);
		}

		/// <summary>
		/// A progress bar driven from any thread.
		/// </summary>
		class OperationProgress : IOperationProgress
		{
			Control _owner;
			ProgressBar _bar;
			int _maximum = 100;
			int _position;

			public OperationProgress(Control owner, ProgressBar bar)
			{
				_owner = owner;
				_bar = bar;
			}

			public int Maximum
			{
				get { return _maximum; }
				// Negative maximums become 0. Lowering the maximum does not reclamp the position,
				// which is why Update caps the bar value: with position 8 and maximum 5 the bar
				// shows 5.
				set { _maximum = Math.Max(0, value); Update(); }
			}

			public int Position
			{
				get { return _position; }
				set { _position = Math.Max(0, Math.Min(value, _maximum)); Update(); }
			}

			public void PerformStep()
			{
				// Steps stop at Maximum because the Position setter clamps.
				Position = _position + 1;
			}

			void Update()
			{
				// With no bar nothing is drawn. With no window handle nothing can be posted, so
				// the values are kept and appear at the first update after the handle exists.
				if (_bar == null || !_owner.IsHandleCreated)
					return;
				if (_owner.InvokeRequired)
				{
					// The posted call reads the fields when it runs, so it shows the latest values
					// rather than those at posting time.
					_owner.BeginInvoke(new MethodInvoker(Update));
					return;
				}
				_bar.Maximum = _maximum;
				_bar.Value = Math.Min(_position, _maximum);
			}
		}

		public IOperationProgress CommonProgress
		{
			get { return _commonProgress; }
		}

		public IOperationProgress FileProgress
		{
			get { return _fileProgress; }
		}

		public Exception GetLastError()
		{
			return GetLastError(false);
		}

		public Exception PopError()
		{
			return GetLastError(true);
		}

		void IErrorTracer.WriteErrors()
		{
			WriteErrors();
		}

		public DialogResult MsgBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton d)
		{
			if (InvokeRequired)
				return (DialogResult)Invoke(new Func<DialogResult>(() => MsgBox(text, caption, buttons, icon, d)));
			// When the dialog is hidden, OwnerWindow owns the box instead. A null caption takes
			// the dialog's title.
			IWin32Window owner = Visible ? this : OwnerWindow;
			return MessageBox.Show(owner, text, caption ?? Text, buttons, icon, d);
		}

		public DialogResult ShowChildDialog(Form form)
		{
			if (InvokeRequired)
				return (DialogResult)Invoke(new Func<DialogResult>(() => ShowChildDialog(form)));
			return form.ShowDialog(Visible ? this : OwnerWindow);
		}

		public AsyncOperationProxy GetAsyncProxy(object transport, string caption)
		{
			AsyncOperationProxy proxy = new AsyncOperationProxy(this);
			proxy.PrepareProgress(caption);
			return proxy;
		}

		/// <summary>
		/// Closes the dialog without the result handling of OperationFinished.
		/// </summary>
		public void HideDialog()
		{
			CloseDialog();
		}
	}
}
