/*
 * Button whose click shows the font dialog seeded with Value. On OK it stores the chosen font and
 * then raises Click. Cancelling skips Click, so listeners only see confirmed changes.
 */
using System;
using System.Windows.Forms;
using Font = System.Drawing.Font;
using FontConverter = System.Drawing.FontConverter;
using System.Runtime.InteropServices;
using C1.Design;

namespace PropControls
{
	/// <summary>Button that can display standard font selection dialog.</summary>
	[ComVisible(false)]
	public class FontButton : Button
	{
		private Font _font;

		public Font Value
		{
			get { return _font; }
			set { _font = value; }
		}


		protected override void OnClick(EventArgs e)
		{
            C1.Design.FontDialog dlg = new C1.Design.FontDialog();
			dlg.Font = _font;

			if (dlg.ShowDialog() != DialogResult.OK)
				return;

            Value = dlg.Font;

			base.OnClick(e);
		}
	}
}
