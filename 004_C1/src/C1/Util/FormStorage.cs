using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace C1.Util
{
	/// <summary>
	/// Represents <see cref="System.Windows.Forms.Form"/> storage class that
	/// keeps size, location and state of the form and can restore it to the
	/// form. 
	/// </summary>
	[
	ComVisible(false),
	Serializable
	]
	public class FormStorage
	{
		/// <summary>
		/// Hashtable keys that Restore reads back, so any stored table must use these same strings.
		/// </summary>
		const string Size = "Size";
		const string Location = "Location";
		const string WindowState = "WindowState";

		Hashtable _properties;

		/// <summary>
		/// Create empty <see cref="FormStorage"/> object
		/// </summary>
		public FormStorage()
		{
			// Restoring an empty storage gives a Normal form at the origin with zero client size.
			_properties = new Hashtable();
			_properties.Add(Size, new Size(0, 0));
			_properties.Add(Location, new Point(0, 0));
			_properties.Add(WindowState, FormWindowState.Normal);
		}

		/// <summary>
		/// Create form storage
		/// </summary>
		/// <param name="form">Source form</param>
		public FormStorage(Form form)
		{
			_properties = new Hashtable();
			Size s = form.ClientSize;
			SizeF sc = FormScaler.GetScale(form);
			// Client size is stored divided by the form's scale so it can be reapplied at another
			// scale. For example, 600 at scale 1.5 is stored as 400; restored at 1.25 it becomes
			// 500. The int cast truncates, so a pixel can be lost.
			s.Width = (int)(s.Width / sc.Width);
			s.Height = (int)(s.Height / sc.Height);
			_properties.Add(Size, s);
			_properties.Add(Location, form.DesktopLocation);
			_properties.Add(WindowState, form.WindowState);
		}

		/// <summary>
		/// Form properties
		/// </summary>
		public Hashtable Properties
		{
			get { return _properties; }
		}

		/// <summary>
		/// Restore form properties
		/// </summary>
		/// <param name="form">Target form</param>
		public void Restore(Form form)
		{
			Restore(form, _properties);
		}

		/// <summary>
		/// Restore form's properties
		/// </summary>
		/// <param name="form">Target form</param>
		/// <param name="properties">Form properties</param>
		public static void Restore(Form form, Hashtable properties)
		{
			// The state is applied first; only a Normal form then gets location and size.
			form.WindowState = (FormWindowState)properties[WindowState];
			if (form.WindowState != FormWindowState.Normal) return;
			Point loc = (Point)properties[Location];
			form.SetDesktopLocation(loc.X, loc.Y);
			Size s = (Size)properties[Size];
			SizeF sc = FormScaler.GetScale(form);
			// Multiplies back by the current scale, reversing the division done when saving.
			s.Width = (int)(s.Width * sc.Width);
			s.Height = (int)(s.Height * sc.Height);
			form.ClientSize = s;
		}

		/// <summary>
		/// Save form properties to the user storage.
		/// </summary>
		/// <remarks>
		/// Name of the form is used as a storage key.
		/// </remarks>
		/// <param name="form">Target form</param>
		/// <returns>True, if properties are saved successfully</returns>
		public static bool Save(Form form)
		{
			FormStorage f = new FormStorage(form);
			// Keyed by form.Name, so forms sharing a name share one stored entry.
			return Storage.Save(f._properties, form.Name);
		}

		/// <summary>
		/// Load form properties from the user storage and restore them to the form.
		/// </summary>
		/// <remarks>
		/// Name of the form is used as a storage key.
		/// </remarks>
		/// <param name="form">Target form</param>
		/// <returns>True, if properties are loaded successfully</returns>
		public static bool Load(Form form)
		{
			object o = Storage.Load(form.Name);
			// Nothing stored leaves the form untouched and returns false.
			if (o == null) return false;
			Restore(form, (Hashtable)o);
			return true;
		}

		/// <summary>
		/// Adjust form's location to fit working area.
		/// </summary>
		/// <remarks>
		/// The adjust will be performed only for right and bottom
		/// borders of the form.
		/// </remarks>
		/// <param name="form">Form to adjust</param>
		public static void AdjustToDesktop(Form form)
		{
			AdjustToDesktop(form, true, true);
		}

		/// <summary>
		/// Adjust form's bottom position to fit working area.
		/// </summary>
		/// <param name="form">Form to adjust</param>
		public static void AdjustBottomToDesktop(Form form)
		{
			AdjustToDesktop(form, false, true);
		}

		/// <summary>
		/// Adjust form's right position to fit working area.
		/// </summary>
		/// <param name="form">Form to adjust</param>
		public static void AdjustRightToDesktop(Form form)
		{
			AdjustToDesktop(form, true, false);
		}

		/// <summary>
		/// Adjust form's position to fit working area.
		/// </summary>
		/// <param name="form">Form to adjust</param>
		/// <param name="right">true if right border should be adjusted</param>
		/// <param name="bottom">true if bottom border should be adjusted</param>
		public static void AdjustToDesktop(Form form, bool right, bool bottom)
		{
			Rectangle wa = Screen.FromControl(form).WorkingArea;
			Rectangle fb = form.DesktopBounds;
			Point l = fb.Location;
			// adjust form's bottom & right
			if (right)
			{
				// Only moves left or up by the overflow. For example, a work area right of 1920
				// and a form right of 2000 gives X -= 80. A form wider than the area ends up with
				// its left edge off screen.
				int w = wa.Right - fb.Right;
				if (w < 0) l.X += w;
			}
			if (bottom)
			{
				int h = wa.Bottom - fb.Bottom;
				if (h < 0) l.Y += h;
			}
			form.DesktopLocation = l;
			// Processes pending messages so the move takes effect before returning.
			Application.DoEvents();
		}

		/// <summary>
		/// Calculate form width according to client width.
		/// </summary>
		/// <param name="clientWidth">Client width</param>
		/// <param name="form">Form to calculate width for</param>
		/// <returns>Calculated width</returns>
		/// <seealso cref="CalculateHeight"/>
		public static int CalculateWidth(int clientWidth, Form form)
		{
			// Adds the non-client width (borders). For example, a form 816 wide with an 800 client
			// area adds 16.
			return clientWidth + (form.Width - form.ClientSize.Width);
		}

		/// <summary>
		/// Calculate form heigth according to client height
		/// </summary>
		/// <param name="clientHeight">Client height</param>
		/// <param name="form">Form to calculate height for</param>
		/// <returns>Calculated height</returns>
		public static int CalculateHeight(int clientHeight, Form form)
		{
			return clientHeight + (form.Height - form.ClientSize.Height);
		}
	}

}
