using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Util
{
	/// <summary>
	/// Scales forms laid out at 96 dpi (with AutoScale off) to the dpi of the screen they show on.
	/// </summary>
	internal class FormScaler
	{
		private const float DesignDpi = 96f;

		/// <summary>
		/// The factor from the design dpi to the control's dpi: 1 at 96 dpi, 1.25 at 120 dpi.
		/// </summary>
		internal static SizeF GetScale(Control control)
		{
			using (Graphics graphics = control.CreateGraphics())
			{
				return new SizeF(graphics.DpiX / DesignDpi, graphics.DpiY / DesignDpi);
			}
		}

		/// <summary>
		/// Scales the form and its controls by GetScale; at the design dpi nothing changes.
		/// </summary>
		internal static void Scale(Form form)
		{
			SizeF scale = GetScale(form);
			if (scale.Width != 1f || scale.Height != 1f)
				form.Scale(scale);
		}
	}
}
