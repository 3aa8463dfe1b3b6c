using System.Windows.Forms;

namespace C1.Design
{
	/// <summary>
	/// The font dialog the property buttons and theme panels open (Font, Color, ShowColor, ShowDialog).
	/// </summary>
	internal class FontDialog : System.Windows.Forms.FontDialog
	{
	}
}
