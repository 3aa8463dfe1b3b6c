/*
 * Shows a modal progress dialog with a marquee bar that starts an OperationWorker when the form
 * loads, collects the exceptions pushed during the run, and passes log text on through
 * VersionControlProvider.FireLogEvent. The worker runs off the UI thread, so SetFile,
 * BlockRollBackUI, SetButtonClose, CloseDialog, SetTag and OperationFinished re-enter themselves
 * through Invoke before they touch controls. Callers must call SetOperation, and may set Direction
 * or AllowCancel, before ShowDialog, because OnLoad starts the worker. When the worker finishes,
 * OperationFinished leaves an AsyncOperationStatus in Tag and closes the form. On Windows 7 the
 * taskbar button shows an indeterminate progress state while the form is open.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using C1.Util;
using C1.Util.Win7;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.VersionControl;
using C1.D2H.Multiuser.Log;
using System.Collections.Generic;

namespace C1.D2H.Multiuser.GUI
{
	public class frmProgressSimple : System.Windows.Forms.Form
	{
		ProgressBar		pgbTotalOperation;
		public Button	btnCancel;
		/// <summary>
		/// Holds the exceptions from PushError in FIFO order, so GetLastError returns the earliest
		/// one still queued.
		/// </summary>
		Queue			_errors;
		/// <summary>
		/// Set by PushError and by any Error-level Write or WriteLine, even when nothing has been
		/// queued.
		/// </summary>
		bool			_hasErrors;
		OperationWorker _worker;
		IWin32Window	_owner;
		Label			_lblFile;
		PictureBox pictureBox1;
		VersionControl.OperationDirection _direction;
		bool _allowCancel;
		TaskBar _taskbar;
		System.ComponentModel.Container components;

		private delegate void BlockRollBackUIHandler(bool block);
		private delegate void SetTagHandler(object tag);

		public frmProgressSimple()
		{
			this.InitializeComponent();
			Font = UIUtils.GetDefaultFont();

			_errors		= new Queue();
			_worker		= new OperationThreadWorker();
			// Default completion handler; SetFinished replaces it, and then this form's status,
			// error draining and closing do not run unless the new handler does them.
			_worker.Finished = new CancelEventHandler(this.OperationFinished);
			this.Direction = C1.D2H.Multiuser.VersionControl.OperationDirection.Update;
			if (TaskBar.RunningOnWin7)
			{
				// A taskbar button is needed for TaskBar.SetProgressState to have anything to
				// show, which overrides the false set in InitializeComponent.
				this.ShowInTaskbar = true;
				_taskbar = new TaskBar();
			}
		}

		public frmProgressSimple(IWin32Window owner) : this()
		{
			_owner = owner;
		}
		
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		internal IWin32Window OwnerWindow
		{
			get {return _owner;}
		}

		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.pgbTotalOperation = new System.Windows.Forms.ProgressBar();
			this._lblFile = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(289, 103);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pgbTotalOperation
			// 
			this.pgbTotalOperation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pgbTotalOperation.Location = new System.Drawing.Point(4, 103);
			this.pgbTotalOperation.MarqueeAnimationSpeed = 10;
			this.pgbTotalOperation.Maximum = 10;
			this.pgbTotalOperation.Name = "pgbTotalOperation";
			this.pgbTotalOperation.Size = new System.Drawing.Size(279, 23);
			this.pgbTotalOperation.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.pgbTotalOperation.TabIndex = 0;
			// 
			// _lblFile
			// 
			this._lblFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._lblFile.Location = new System.Drawing.Point(5, 129);
			this._lblFile.Name = "_lblFile";
			this._lblFile.Size = new System.Drawing.Size(359, 16);
			this._lblFile.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Location = new System.Drawing.Point(5, 6);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(360, 91);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// frmProgressSimple
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(372, 147);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this._lblFile);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pgbTotalOperation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProgressSimple";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmProgress";

			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad( e );
			UIUtils.DisableCloseButton(this);
			pgbTotalOperation.Height = btnCancel.Height;
			// Resets the button, the bar and the error state before the worker starts, so errors
			// from an earlier run cannot leak into this one.
			this.CleanLog();
			_worker.Start();
		}

		protected override void OnShown(EventArgs e)
		{
			if (_taskbar != null)
			{
				_taskbar.SetProgressState(TaskbarProgressBarState.Indeterminate, Handle);
			}
			base.OnShown(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (_taskbar != null)
			{
				_taskbar.SetProgressState(TaskbarProgressBarState.NoProgress, Handle);
			}
			base.OnFormClosed(e);
		}

		/// <summary>
		/// Hides Form.ShowDialog so the owner from the constructor is used; a call made through a
		/// Form reference gets the base method instead.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			return base.ShowDialog( _owner );
		}

		void CleanLog()
		{
			AcceptButton	= null;
			CancelButton	= null;
			btnCancel.Text	= Const.Cancel;

			// The Cancel button stays disabled unless AllowCancel was set to true.
			BlockRollBackUI( !_allowCancel );
			pgbTotalOperation.Value = 0;
			_errors.Clear();
			_hasErrors = false;
		}

		public bool HasErrors()
		{
			// Both checks are needed: an Error-level WriteLine sets _hasErrors without queuing
			// anything, and then there is no exception to report.
			return _hasErrors && (_errors.Count > 0);
		}

		public Exception WriteLastError()
		{
			Exception err = GetLastError(true);
			if (err != null)
				WriteLine(err.Message, LogLevel.Error);
			return err;
		}

		public Exception[] WriteErrors()
		{
			List<Exception> errors = new List<Exception>();
			// Drains the queue oldest first; each message is logged at Error level, which adds
			// Const.ErrorOccured and sets _hasErrors again. An empty queue gives an empty array.
			for (Exception err = WriteLastError(); err != null; err = WriteLastError())
			{
				errors.Add(err);
			}
			
			Exception[] array = new Exception[errors.Count];
			errors.CopyTo(array);
			return array;
		}
		public void PushError( Exception e )
		{
			Logger.BeginWrite(this,"PushError");
			_hasErrors = true;
			_errors.Enqueue( e );
			// Nested inside the PushError scope, so both EndWrite calls are needed to balance the
			// two BeginWrite calls.
			Logger.BeginWrite("******Exception*******************************************************");
			Logger.WriteString( e.ToString() );
			Logger.EndWrite();
			Logger.EndWrite();
		}

		public Exception GetLastError( bool removeErrorFromQueue )
		{
			if (_errors.Count == 0)
				return null;

			return (Exception) (removeErrorFromQueue ? _errors.Dequeue() : _errors.Peek());
		}

		public void Write(string str, LogLevel level )
		{
			if (level == LogLevel.Error)
			{
				_hasErrors = true;
				str = Const.ErrorOccured + str;
			}
			VersionControlProvider.FireLogEvent(this, new C1.D2H.Multiuser.VersionControl.TeamLogEventArgs(str, level));
		}

		public void SetFile(string file)
		{
			if (InvokeRequired)
			{
				// Invoke blocks the calling thread until the UI thread has set the label; DoEvents
				// then runs on every call, including the outer one on the caller's thread.
				Invoke(new MethodInvoker(() => this.SetFile(file)));
			}
			else
			{
				_lblFile.Text = file;
			}
			Application.DoEvents();
		}

		public void WriteLine( string str, LogLevel level)
		{
			if (level == LogLevel.Error)
			{
				_hasErrors = true;
				str = Const.ErrorOccured + str;
			}
			VersionControlProvider.FireLogEvent(this, new C1.D2H.Multiuser.VersionControl.TeamLogEventArgs(str, level));
		}

		public void BlockRollBackUI(bool block)
		{
			if (InvokeRequired == true)
			{
				BlockRollBackUIHandler handler = new BlockRollBackUIHandler(this.BlockRollBackUI);
				Invoke(handler, block);
				return;
			}

			btnCancel.Enabled		= !block;
		}

		public void SetOperation( OperationHandler handler )
		{
			_worker.SetOperation( handler );
		}

		public void SetFinished( CancelEventHandler handler )
		{
			_worker.Finished = handler;
		}

		public void SetButtonClose()
		{
			if (InvokeRequired == true)
			{
				Invoke(new MethodInvoker(this.SetButtonClose));
				return;
			}

			btnCancel.Text = Const.Close;
			// The dialog stays open for the log to be read, so Close must be usable.
			btnCancel.Enabled = true;
			AcceptButton = btnCancel;
			CancelButton = btnCancel;
		}

		public void CloseDialog()
		{
			if (InvokeRequired == true)
			{
				Invoke(new MethodInvoker(this.CloseDialog));
				return;
			}

			this.Close();
		}

		public void SetTag(object tag)
		{
			if (InvokeRequired == true)
			{
				SetTagHandler handler = new SetTagHandler(this.SetTag);
				Invoke(handler, tag);
				return;
			}

			this.Tag = tag;
		}
		
		public void OperationFinished(object sender, CancelEventArgs e)
		{
			if (InvokeRequired == true)
			{
				// Re-invokes the worker's current Finished delegate rather than this method, so a
				// handler set through SetFinished also runs on the UI thread.
				Invoke(((OperationWorker)sender).Finished, sender, e);
				return;
			}
			// Queued exceptions turn a normal finish into a cancelled one; for example, one pushed
			// exception with e.Cancel false sets Cancel, logs the message, and gives HasErrors.
			if (HasErrors())
			{
				e.Cancel = true;
				WriteErrors();
			}
			AsyncOperationStatus result;
			if (e.Cancel)
			{
				// A cancel with no error recorded, such as a user Stop, gives Aborted.
				result = _hasErrors ? AsyncOperationStatus.HasErrors : AsyncOperationStatus.Aborted;
				WriteLine(Const.Aborted, LogLevel.Info);
			}
			else
				result = AsyncOperationStatus.Successfully;

			BlockRollBackUI(false);
			btnCancel.Text = Const.Close;
			AcceptButton = btnCancel;
			CancelButton = btnCancel;
			// Tag carries the outcome back to the caller once ShowDialog returns.
			Tag = result;
			Close();
		}

		public bool AllowCancel
		{
			get
			{
				return _allowCancel;
			}
			set
			{
				_allowCancel = value;
				BlockRollBackUI(!_allowCancel);
			}
		}

		public VersionControl.OperationDirection Direction
		{
			get
			{
				return _direction;
			}
			set
			{
				_direction = value;
				// Any other direction value keeps the image that was shown before.
				switch (_direction)
				{
					case VersionControl.OperationDirection.FromServer:
						pictureBox1.Image = Resources.vc_download_258x34;
						break;
					case VersionControl.OperationDirection.ToServer:
						pictureBox1.Image = Resources.vc_upload_256x38;
						break;
					case VersionControl.OperationDirection.Update:
						pictureBox1.Image = Resources.vc_update_198x22;
						break;
				}
			}
		}

		/// <summary>
		/// The button is disabled first so it cannot be clicked twice; while the worker runs, Stop
		/// leads to OperationFinished, which closes the form, and otherwise setting DialogResult
		/// ends the modal loop.
		/// </summary>
		void btnCancel_Click(object sender, EventArgs e)
		{
			BlockRollBackUI( true );
			if (_worker.IsStarted)
				_worker.Stop();
			else
				this.DialogResult = DialogResult.OK;
		}
		private LogManager Logger
		{
			get {return D2HMultiAuthor.Logger;}
		}
	}
}
