namespace Utils
{
	using System;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Wraps a native window handle so it can be used as an owner window.
	/// </summary>
	internal class parentWindow : IWin32Window
	{
		private IntPtr _handle;

		[DllImport("user32.dll", EntryPoint="SendMessage")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr vParam, IntPtr lParam);

		public parentWindow(IntPtr handle)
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

		/// <summary>
		/// The overloads pass IntPtr.Zero for omitted parameters and return the message result.
		/// </summary>
		public int SendMessage(int Message)
		{
			return SendMessage(_handle, Message, IntPtr.Zero, IntPtr.Zero);
		}

		public int SendMessage(int Message, IntPtr vParam)
		{
			return SendMessage(_handle, Message, vParam, IntPtr.Zero);
		}

		public int SendMessage(int Message, IntPtr vParam, IntPtr lParam)
		{
			return SendMessage(_handle, Message, vParam, lParam);
		}

		/// <summary>
		/// Walks up the parent chain and returns the first form found.
		/// </summary>
		public static Form GetOwnerForm(Control ctrl)
		{
			// The search starts at the parent, so ctrl itself is never returned even if it is a
			// Form; the result is null when no ancestor is a Form.
			if (ctrl.Parent == null)
				return null;

			if (ctrl.Parent is Form)
				return (Form)ctrl.Parent;

			return GetOwnerForm(ctrl.Parent);
		}
	}
}
