/*
 * Runs a batch of TFS operations in two phases. Configure asks each one in order for its settings
 * on the UI thread of the parent form, or of the progress window when there is no parent, and
 * stops at the first refusal. DoIt then runs every operation, setting the progress window's
 * direction and cancel option for each one, and Result reports whether all of them succeeded.
 */
using System;
using System.Windows.Forms;
using C1.D2H.Multiuser.GUI;
using C1.Util.Localization;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations
{
	internal class ExecuteOperations
	{
		private bool _result = true;
		private TFSOperation[] m_operations;
		private frmProgressSimple m_progress;
		private Form m_parentForm;

		public ExecuteOperations(Form parentForm, TFSOperation[] operations, frmProgressSimple progress)
		{
			m_parentForm = parentForm;
			m_operations = operations;
			m_progress = progress;
		}

		public bool Configure()
		{
			try
			{
				// Every operation is configured in turn; the first one that fails returns false. An
				// empty list returns true.
				foreach (TFSOperation op in m_operations)
				{
					Form parent = m_parentForm != null ? m_parentForm : (Form) m_progress;
					bool bRes;
					if (parent.InvokeRequired)
						bRes = (bool)parent.Invoke(new TFSOperation.ConfigureDelegate(op.Configure), new object[]{parent});
					else
						bRes = op.Configure(parent);
					if (!bRes)
						return false;
				}
			}
			catch (Exception ex)
			{
				if (m_progress != null)
					m_progress.WriteLine(ex.Message, LogLevel.Error);
				return false;
			}
			return true;
		}

		public void DoIt()
		{
			_result = true;
			try
			{
				foreach (TFSOperation op in m_operations)
				{
					if (m_progress != null)
					{
						m_progress.Direction = op.Direction;
						m_progress.AllowCancel = op.AllowCancel;
					}
					// A failed operation does not stop the loop; later operations still run, and
					// Result stays false once any of them returns false.
					_result &= op.DoIt(m_parentForm, m_progress);
				}
			}
			catch (Exception ex)
			{
				if (m_progress != null)
					m_progress.WriteLine(ex.Message, LogLevel.Error);
				throw;
			}
		}

		public bool Result
		{
			get { return _result; }
		}
	}
}
