using System;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Shows the wait cursor over the main window and a message in its status bar until it is
	/// disposed; the cursor and the status text it found are then put back, so nested ones unwind
	/// in order.
	/// </summary>
	public class WaitCursor : IDisposable
	{
		private D2HMainForm _form;
		private Cursor _cursor;
		private string _status;

		public WaitCursor(D2HMainForm form, string message)
		{
			_form = form;
			_cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			// without a main window (as while it is being created) only the cursor changes
			if (_form == null)
				return;
			_status = _form.GetStatus();
			_form.UseWaitCursor = true;
			_form.ShowStatus(message);
		}

		public void Dispose()
		{
			if (_form != null)
			{
				_form.ShowStatus(_status);
				_form.UseWaitCursor = _cursor == Cursors.WaitCursor;
				_form = null;
			}
			Cursor.Current = _cursor;
		}
	}
}
