/*
 * Wraps a raw window handle as an IWin32Window that can serve as a dialog owner, with helpers to
 * send Win32 messages to it and to find a control's containing form.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Utils
{
	// to wrap the handle of the topmost window
	// as a Windows.Forms.IWin32Window which can be passed to
	// dialogs that requires a parent dialog. 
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
				return this._handle;
			}
		}
	
		/// <summary>
		/// Sends Message to the wrapped handle with both parameters zero; the other overloads
		/// supply one or both.
		/// </summary>
		public int SendMessage(int Message)
		{
			return parentWindow.SendMessage(this._handle, Message, IntPtr.Zero, IntPtr.Zero);
		}

		public int SendMessage(int Message, IntPtr vParam)
		{
			return parentWindow.SendMessage(this._handle, Message, vParam, IntPtr.Zero);
		}

		public int SendMessage(int Message, IntPtr vParam, IntPtr lParam)
		{
			return parentWindow.SendMessage(this._handle, Message, vParam, lParam);
		}

		/// <summary>
		/// Walks up Parent links and returns the nearest Form ancestor, or null if the chain ends
		/// first; the control itself is never returned.
		/// </summary>
		public static Form GetOwnerForm(Control ctrl)
		{
			if (ctrl.Parent == null)
				return null;
			
			if (ctrl.Parent is Form)
				return (Form) ctrl.Parent;
			
			return GetOwnerForm(ctrl.Parent);
		}

	}
}
