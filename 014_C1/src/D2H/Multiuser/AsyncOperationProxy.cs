/*
 * Tracks one WebDAV upload or download: it subscribes to a resource's progress event, turns
 * reported byte counts into a position on the tracer's file progress bar, and lets a caller block
 * in WaitEnd until the transfer completes or is aborted. WaitEnd and OperationCompleted share
 * _status and the lazily created _done event under lock(this), so a completion that happens before
 * the wait makes WaitEnd return at once instead of blocking. StopWait forces the Aborted status
 * and then drives the same callback and completion path a real final progress event would take.
 */
using C1.D2H.Multiuser.Log;

namespace C1.D2H.Multiuser
{
	public class AsyncOperationProxy
	{
		IErrorTracer _tracer;
		long          _length;
		/// <summary>
		/// Created only by WaitEnd when it actually has to block; OperationCompleted signals it
		/// only if it exists, so a completion with no waiter just changes _status.
		/// </summary>
		System.Threading.AutoResetEvent
					  _done;
		AsyncOperationStatus
					 _status;
		Independentsoft.Webdav.Resource
					  _res;
		/// <summary>
		/// Remembers which event ListenEvent subscribed, so StopWait routes its synthetic
		/// completion through the matching callback.
		/// </summary>
		bool          _downloadEvent;

		public AsyncOperationProxy(IErrorTracer tracer)
		{
			Logger.BeginWrite(this, "AsyncOperationProxyConstructor");
			// Unknown means still running; WaitEnd and OperationCompleted both test for it.
			this._status = AsyncOperationStatus.Unknown;
			this._length = 0;
			_tracer      = tracer;
			Logger.EndWrite();
		}
		public long Length
		{
			get { return _length; }
			set
			{
				Logger.BeginWrite(this, "SetLength");
				this._length = value;
				Logger.WriteString(value.ToString());
				Logger.EndWrite();
			}
		}
		public AsyncOperationStatus Status
		{
			get { return _status; }
			set { _status = value; }
		}
		public AsyncOperationStatus WaitEnd()
		{
			Logger.BeginWrite(this, "WaitEnd");
			try
			{
				Logger.WriteString("AsyncOperationStatus = {0}", _status);

				bool mustWait;
				lock (this)
				{
					// The status check and event creation share the lock with OperationCompleted:
					// either completion already ran (status not Unknown, no wait) or it will find
					// _done non-null and set it, so the wakeup cannot be lost.
					mustWait = (_status == AsyncOperationStatus.Unknown);
					if (mustWait)
					{
						bool isNullObject = (_done == null);
						Logger.WriteString(isNullObject.ToString ());
						if (isNullObject)
							_done = new System.Threading.AutoResetEvent(false);
					}
				}
				if (mustWait)
				{
					// Waits outside the lock, so OperationCompleted can enter it and set the
					// event.
					bool waitResult = _done.WaitOne();
					Logger.WriteString("WaitOneResult = {0}", waitResult);
				}
				RemoveEventLister();
				// Tracer errors override whatever status ended the wait, including Successfully
				// and Aborted.
				if (_tracer.HasErrors())
				{
					_status = AsyncOperationStatus.HasErrors;
				}

			}
			finally
			{
				Logger.WriteString("AsyncOperationStatus = {0}", _status);
				Logger.EndWrite();
			}
			return _status;
		}
		internal void StopWait(object aborter)
		{
			Logger.BeginWrite(this, "StopWait");
			try
			{

				RemoveEventLister();
				Independentsoft.Webdav.ProgressEventArgs e = new Independentsoft.Webdav.ProgressEventArgs();
				// Aborted is set before the callback, so ProgressAsyncOperation only logs
				// Const.Aborted and returns without filling the bar. OperationCompleted then keeps
				// Aborted, since it replaces only Unknown, and releases the waiter.
				_status            = AsyncOperationStatus.Aborted;
				e.IsComplete = true;

				if (_downloadEvent)
					DownloadCallback(aborter, e);
				else
					UploadCallback(aborter, e);

				OperationCompleted();
			}
			finally
			{
				Logger.EndWrite();
			}
		}
		public void OperationCompleted()
		{
			Logger.BeginWrite(this, "OperationCompleted");
			try
			{
				lock (this)
				{

					Logger.WriteString("AsyncOperationStatus = {0}", _status);
					// Only Unknown is promoted, so an earlier Aborted or HasErrors survives
					// completion.
					if (_status == AsyncOperationStatus.Unknown)
					{
						_status = AsyncOperationStatus.Successfully;
					}

					bool isNullObject = (_done == null);
					Logger.WriteString(isNullObject.ToString ());
					if (!isNullObject)
					{
						_done.Set();
					}
				}
			}
			finally
			{
				Logger.EndWrite();
			}

		}

		public void ListenEvent(Independentsoft.Webdav.Resource res, bool downloadEvent)
		{
			this._res   = res;
			_downloadEvent = downloadEvent;

			if (downloadEvent)
				res.DownloadProgress += new Independentsoft.Webdav.DownloadProgressEventHandler(DownloadCallback);
			else
				res.UploadProgress   += new Independentsoft.Webdav.UploadProgressEventHandler(UploadCallback);
		}
		void RemoveEventLister()
		{
			if (_res == null)
				return;

			// Both handlers are removed whichever was added; new delegate instances match the
			// subscribed ones because delegate equality compares target and method.
			_res.DownloadProgress -= new Independentsoft.Webdav.DownloadProgressEventHandler(DownloadCallback);
			_res.UploadProgress   -= new Independentsoft.Webdav.UploadProgressEventHandler(UploadCallback);
			_res   = null;
		}
		void DownloadCallback(object sender, Independentsoft.Webdav.ProgressEventArgs e)
		{
			ProgressAsyncOperation(sender, e);
		}

		void UploadCallback(object sender, Independentsoft.Webdav.ProgressEventArgs e)
		{
			ProgressAsyncOperation(sender, e);
		}

		public void ProgressAsyncOperation(object abortObject, Independentsoft.Webdav.ProgressEventArgs e)
		{
			Logger.BeginWrite(this, "ProgressAsyncOperation");
			try
			{
				Logger.WriteString("AsyncOperationStatus = {0}", this.Status);

				if (this.Status == AsyncOperationStatus.Aborted)
				{
					_tracer.WriteLine(Const.Aborted, LogLevel.Info);
					return;
				}

				Logger.WriteString("IsComplete = {0}", e.IsComplete);
				if (e.IsComplete)
				{
					// Completion fills the bar from Length rather than trusting the last
					// e.Progress.
					SetProgressPos(this.Length, true);
					OperationCompleted();
				}
				else
				{
					SetProgressPos(e.Progress, false);
				}
			}
			finally
			{
				Logger.EndWrite();
			}

		}

		//---------------------------------------------------
		public void PrepareProgress(string caption)
		{
			Logger.BeginWrite(this, "ProgressAsyncOperation");

			// Resets to a 0–100 scale; SetProgressPos reads Maximum each time it scales.
			_tracer.FileProgress.Position = 0;
			_tracer.FileProgress.Maximum = 100;
			if (caption != null && caption.Length > 0)
			{
				Logger.WriteString(caption);
				_tracer.WriteLine(caption, LogLevel.Info);
			}
			Logger.EndWrite();
		}

		void SetProgressPos(long pos, bool complete)
		{
			Logger.BeginWrite(this, "SetProgressPos");
			try
			{
				Logger.WriteString("FileProgressPosition: {0}", pos);
				int maxRange = _tracer.FileProgress.Maximum;
				// A Length of 0 fills the bar outright instead of dividing by zero.
				if (complete || this.Length == 0)
				{
					_tracer.FileProgress.Position = maxRange;
				}
				else
				{
					// The 1f factor forces floating-point division, e.g. pos 500 of Length 2000
					// gives 0.25, times Maximum 100 gives position 25.
					double percentage = 1f * pos / this.Length;
					_tracer.FileProgress.Position = (int)(percentage * maxRange);
				}

				if (complete)
					_tracer.WriteLine(Const.Done, LogLevel.Info);
			}
			finally
			{
				Logger.EndWrite();
			}

		}

		protected LogManager Logger
		{
			// All instances log through one shared static logger.
			get { return D2HMultiAuthor.Logger; }
		}

	}
}
