/*
 * Static full paths of the selected and hover button images, built by Init from a folder;
 * GenerateImages calls Init before saving both.
 */
using System.IO;

namespace C1.D2H.Gui.Themes.ToolbarGraphics
{
	public partial class ColorsHelper
	{
		internal class ButtonImages
		{
			internal static string SelectedButton;
			internal static string HoverButton;

			internal static void Init(string ImagesPath)
			{
				SelectedButton = Path.Combine(ImagesPath, Images.ButtonImages.SelectedButton);
				HoverButton = Path.Combine(ImagesPath, Images.ButtonImages.HoverButton);
			}
		}
	}
}
