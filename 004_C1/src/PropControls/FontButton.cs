/*
 * Opens a font dialog seeded with the current Value when clicked. On OK the chosen font becomes
 * Value and Click is raised; any other result returns without raising Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using C1.Design;

namespace PropControls
{
	[ComVisible(false)]
	public class FontButton : Button
	{
		private Font _font;

		public System.Drawing.Font Value
		{
			get { return _font; }
			set { _font = value; }
		}

		protected override void OnClick(System.EventArgs e)
		{
			C1.Design.FontDialog dlg = new C1.Design.FontDialog();
			dlg.Font = _font;
			if ( dlg.ShowDialog() != DialogResult.OK )	return;

			Value = dlg.Font;

			base.OnClick (e);
		}
	}
}
