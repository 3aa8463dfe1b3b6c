/*
 * Folder names relative to the extension folders, for skin images, buttons and icons, backgrounds
 * and default CSS files; Installation joins DefaultCSSFiles to the install path.
 */
namespace C1.D2HGlobals
{
    internal class Folders
    {
        // runtime folders found in the documenter extensions folders
        internal static readonly string      ImagesSkin             = @"Images\Skin";
        internal static readonly string      ImagesThemeSkin        = @"Images\" + "Theme" + @"\Skin";
        internal static readonly string      ButtonsAndIcons        = @"ButtonsAndIcons";
        internal static readonly string      Backgrounds            = "Backgrounds";
        internal static readonly string      DefaultCSSFiles   = "DefaultCSSFiles";
    }
}
