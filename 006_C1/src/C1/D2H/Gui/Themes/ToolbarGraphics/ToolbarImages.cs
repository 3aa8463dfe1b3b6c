/*
 * Keeps the full paths where GenerateImages writes the eighteen toolbar pieces: four corners, four
 * borders and the body, each with a Null variant. Init joins the folder with the matching names
 * from Images.ToolbarImages. The fields stay null until it runs and are static, so all
 * ColorsHelper instances share the last folder given.
 */
using System.IO;

namespace C1.D2H.Gui.Themes.ToolbarGraphics
{
	public partial class ColorsHelper
	{
		internal class ToolbarImages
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
			/// Unlike the group pieces, normal and Null toolbar pieces come from one panel built
			/// over the full toolbar background, so both sets are saved from the same RoundPanel.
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
			/// Path.Combine throws if ImagesPath is null; each assignment overwrites the previous
			/// path, so a repeat call simply replaces all eighteen paths.
			/// </summary>
			internal static void Init(string ImagesPath)
			{
				Body = Path.Combine(ImagesPath, Images.ToolbarImages.Body);
				BodyNull = Path.Combine(ImagesPath, Images.ToolbarImages.BodyNull);
				BottomtBorder = Path.Combine(ImagesPath, Images.ToolbarImages.BottomtBorder);
				LeftBorder = Path.Combine(ImagesPath, Images.ToolbarImages.LeftBorder);
				LeftBottomCorner = Path.Combine(ImagesPath, Images.ToolbarImages.LeftBottomCorner);
				LeftTopCorner = Path.Combine(ImagesPath, Images.ToolbarImages.LeftTopCorner);
				RightBorder = Path.Combine(ImagesPath, Images.ToolbarImages.RightBorder);
				RightBottomCorner = Path.Combine(ImagesPath, Images.ToolbarImages.RightBottomCorner);
				RightTopCorner = Path.Combine(ImagesPath, Images.ToolbarImages.RightTopCorner);
				TopBorder = Path.Combine(ImagesPath, Images.ToolbarImages.TopBorder);

				BottomtBorderNull = Path.Combine(ImagesPath, Images.ToolbarImages.BottomtBorderNull);
				LeftBorderNull = Path.Combine(ImagesPath, Images.ToolbarImages.LeftBorderNull);
				LeftBottomCornerNull = Path.Combine(ImagesPath, Images.ToolbarImages.LeftBottomCornerNull);
				LeftTopCornerNull = Path.Combine(ImagesPath, Images.ToolbarImages.LeftTopCornerNull);
				RightBorderNull = Path.Combine(ImagesPath, Images.ToolbarImages.RightBorderNull);
				RightBottomCornerNull = Path.Combine(ImagesPath, Images.ToolbarImages.RightBottomCornerNull);
				RightTopCornerNull = Path.Combine(ImagesPath, Images.ToolbarImages.RightTopCornerNull);
				TopBorderNull = Path.Combine(ImagesPath, Images.ToolbarImages.TopBorderNull);
			}
		}
	}
}
