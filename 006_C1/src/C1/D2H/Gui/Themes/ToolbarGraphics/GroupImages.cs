/*
 * Keeps the full paths where GenerateImages writes the button-group pieces: corners, borders,
 * body, their Null variants and the separator. Init joins one folder with each fixed file name
 * from Images.GroupImages. GenerateImages calls it, together with the toolbar and button Init
 * methods, before any Save, because every field is null until then. The fields are static, so a
 * later Init with another folder redirects every ColorsHelper instance at once.
 */
using System.IO;

namespace C1.D2H.Gui.Themes.ToolbarGraphics
{
	public partial class ColorsHelper
	{
		internal class GroupImages
		{
			internal static string LeftTopCorner;
			internal static string RightTopCorner;
			internal static string LeftBottomCorner;
			internal static string RightBottomCorner;
			internal static string LeftBorder;
			internal static string RightBorder;
			internal static string TopBorder;
			internal static string BottomtBorder;
			/// <summary>
			/// The Null paths receive pieces cut from the unlit toolbar background, used for
			/// separators and buttons without highlight; the plain paths above get the versions
			/// drawn over the brightened background.
			/// </summary>
			internal static string LeftTopCornerNull;
			internal static string RightTopCornerNull;
			internal static string LeftBottomCornerNull;
			internal static string RightBottomCornerNull;
			internal static string LeftBorderNull;
			internal static string RightBorderNull;
			internal static string TopBorderNull;
			internal static string BottomtBorderNull;
			internal static string Body;
			internal static string BodyNull;
			/// <summary>
			/// Separator is written only from the unlit group panel, next to the Null pieces, and
			/// has no Null counterpart.
			/// </summary>
			internal static string Separator;

			internal static void Init(string ImagesPath)
			{
				Body = Path.Combine(ImagesPath, Images.GroupImages.Body);
				BodyNull = Path.Combine(ImagesPath, Images.GroupImages.BodyNull);
				BottomtBorder = Path.Combine(ImagesPath, Images.GroupImages.BottomtBorder);
				LeftBorder = Path.Combine(ImagesPath, Images.GroupImages.LeftBorder);
				LeftBottomCorner = Path.Combine(ImagesPath, Images.GroupImages.LeftBottomCorner);
				LeftTopCorner = Path.Combine(ImagesPath, Images.GroupImages.LeftTopCorner);
				RightBorder = Path.Combine(ImagesPath, Images.GroupImages.RightBorder);
				RightBottomCorner = Path.Combine(ImagesPath, Images.GroupImages.RightBottomCorner);
				RightTopCorner = Path.Combine(ImagesPath, Images.GroupImages.RightTopCorner);
				TopBorder = Path.Combine(ImagesPath, Images.GroupImages.TopBorder);
				Separator = Path.Combine(ImagesPath, Images.GroupImages.Separator);
				BottomtBorderNull = Path.Combine(ImagesPath, Images.GroupImages.BottomtBorderNull);
				LeftBorderNull = Path.Combine(ImagesPath, Images.GroupImages.LeftBorderNull);
				LeftBottomCornerNull = Path.Combine(ImagesPath, Images.GroupImages.LeftBottomCornerNull);
				LeftTopCornerNull = Path.Combine(ImagesPath, Images.GroupImages.LeftTopCornerNull);
				RightBorderNull = Path.Combine(ImagesPath, Images.GroupImages.RightBorderNull);
				RightBottomCornerNull = Path.Combine(ImagesPath, Images.GroupImages.RightBottomCornerNull);
				RightTopCornerNull = Path.Combine(ImagesPath, Images.GroupImages.RightTopCornerNull);
				TopBorderNull = Path.Combine(ImagesPath, Images.GroupImages.TopBorderNull);
			}
		}
	}
}
