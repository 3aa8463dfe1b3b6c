/*
 * Runs a supplied operation delegate as a stoppable unit of work and reports when it ends through
 * a CancelEventHandler callback. OperationWorker holds the delegate and the callback.
 * OperationThreadWorker creates a new foreground thread on each Start, aborts that thread on Stop,
 * and calls the callback from that thread once the delegate returns, throws or is aborted.
 * SetOperation and Finished must be assigned before Start, because the worker thread invokes both.
 */
using System;
using System.Threading;
using System.ComponentModel;

namespace C1.D2H.Multiuser
{
	public abstract class OperationWorker
	{
		
		///<summary>A started state</summary>
		abstract public bool IsStarted{ get; }

		///<summary>To go to the started state</summary>
		abstract public void Start();

		///<summary>To stop worker</summary> 
		abstract public void Stop();

		/** To wait until the worker will be stoped 
		 *	calling Join() is guarantied to return when the worker is stoped;
		 */
		abstract public void Join();

		#region Construction

		public OperationWorker()
		{
		}

		#endregion Construction

		public virtual void SetOperation( OperationHandler operation )
		{
			_operation = operation;
		}

		/** events */
		public CancelEventHandler Finished
		{
			get
			{
				return _finished;
			}
			set
			{
				_finished = value;
			}
		}

		protected OperationHandler _operation;
		protected CancelEventHandler _finished;

	} // class OperationWorker



	public class OperationThreadWorker : OperationWorker
	{
		#region Construction

		public OperationThreadWorker()
		{
			_operaionDoing = false;
		}

		#endregion


		#region IOperationWorker Members

		override public void SetOperation( OperationHandler operation )
		{
			_operation = operation;
			_operaionDoing = false;
		}

		override public bool IsStarted
		{
			get
			{
				return _operaionDoing;
			}
		}

		private void StartOperation()
		{
			CancelEventArgs args = new CancelEventArgs( false );
			try
			{
				_operation.Invoke();
			}
			catch ( System.Threading.ThreadAbortException tae)
			{
                D2HMultiAuthor.Logger.WriteString(tae.Message);
				args.Cancel = true;
			}
			catch ( System.Exception e )
			{
                D2HMultiAuthor.Logger.WriteString("Exception: " + e.ToString());
				args.Cancel = true;
			}
			finally
			{
				_operaionDoing = false;
				// Runs on the worker thread, not the caller's. Cancel is true when the delegate
				// threw or was aborted, and false when it returned normally.
				_finished( this, args );
			}
		}

		override public void Start()
		{
			if ( !IsStarted )
			{
				// The flag is set before the thread starts, so a second Start arriving in the
				// meantime sees IsStarted and does nothing.
				_operaionDoing = true;
				_thread = new Thread( new ThreadStart( StartOperation ) );
				// A foreground thread keeps the process alive until the operation finishes or is
				// aborted.
				_thread.IsBackground = false;
				_thread.Start();
			}
		}

		override public void Stop()
		{
			if ( IsStarted )
			{
				_operaionDoing = false;
				if ( _thread != null )
				{
					// Aborting raises ThreadAbortException inside StartOperation, whose handler
					// logs it and reports Finished with Cancel set.
					if ( _thread.IsAlive )
						_thread.Abort();
				}
			}
		}

		override public void Join()
		{
			_thread.Join();
		}

		#endregion

		Thread _thread;
		private bool _operaionDoing;

	} // class OperationThreadWorker

} // namespace C1.D2H.Multiuser
