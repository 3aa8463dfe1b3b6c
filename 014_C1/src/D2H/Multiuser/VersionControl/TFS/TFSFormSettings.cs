using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// Keeps a team dialog's size and position between sessions, in the user's registry under the
	/// form's name: restored when the form loads, saved when it closes.
	/// </summary>
	internal class TFSFormSettings
	{
		private const string KeyPath = @"Software\C1\DocToHelp\TeamForms\";
		private Form _form;

		public TFSFormSettings(Form form)
		{
			_form = form;
			_form.Load += new EventHandler(OnLoad);
			_form.FormClosed += new FormClosedEventHandler(OnClosed);
		}

		private void OnLoad(object sender, EventArgs e)
		{
			try
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath + _form.Name))
				{
					if (key == null)
						return;
					Rectangle bounds = new Rectangle((int)key.GetValue("X", _form.Left), (int)key.GetValue("Y", _form.Top),
						(int)key.GetValue("Width", _form.Width), (int)key.GetValue("Height", _form.Height));
					// Bounds off every screen (a monitor removed since) are not restored.
					if (Screen.FromRectangle(bounds).WorkingArea.IntersectsWith(bounds))
					{
						_form.StartPosition = FormStartPosition.Manual;
						_form.Bounds = bounds;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void OnClosed(object sender, FormClosedEventArgs e)
		{
			if (_form.WindowState != FormWindowState.Normal)
				return;
			try
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath + _form.Name))
				{
					key.SetValue("X", _form.Left);
					key.SetValue("Y", _form.Top);
					key.SetValue("Width", _form.Width);
					key.SetValue("Height", _form.Height);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
