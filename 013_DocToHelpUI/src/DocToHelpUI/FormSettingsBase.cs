using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// User-scoped settings of a form: its bounds and window state, kept under SettingsKey (one
	/// key per form type). Derived settings add their own properties and apply them in Load and
	/// take them in Save.
	/// </summary>
	public class FormSettingsBase : ApplicationSettingsBase
	{
		protected Form _form;

		public FormSettingsBase(Form form)
		{
			_form = form;
		}

		[UserScopedSetting]
		[DefaultSettingValue("0, 0, 0, 0")]
		public Rectangle FormBounds
		{
			get { return (Rectangle)this["FormBounds"]; }
			set { this["FormBounds"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Normal")]
		public FormWindowState FormWindowState
		{
			get { return (FormWindowState)this["FormWindowState"]; }
			set { this["FormWindowState"] = value; }
		}

		/// <summary>
		/// Puts the form where it was saved; a size never saved, or one off every screen, leaves
		/// the form as designed.
		/// </summary>
		public virtual void Load()
		{
			try
			{
				Rectangle bounds = FormBounds;
				if (bounds.Width <= 0 || bounds.Height <= 0 || !Screen.GetWorkingArea(bounds).IntersectsWith(bounds))
					return;
				if (_form.FormBorderStyle == FormBorderStyle.Sizable || _form.FormBorderStyle == FormBorderStyle.SizableToolWindow)
					_form.Size = bounds.Size;
				_form.StartPosition = FormStartPosition.Manual;
				_form.Location = bounds.Location;
				if (FormWindowState == FormWindowState.Maximized)
					_form.WindowState = FormWindowState.Maximized;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Takes the form's normal bounds and window state and writes the settings.
		/// </summary>
		public override void Save()
		{
			FormWindowState = _form.WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
			FormBounds = _form.WindowState == FormWindowState.Normal ? _form.Bounds : _form.RestoreBounds;
			base.Save();
		}
	}
}
