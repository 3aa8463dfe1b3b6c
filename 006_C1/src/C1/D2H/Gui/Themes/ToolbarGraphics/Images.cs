/*
 * Fixed file names for the generated toolbar, group and button images, which the path classes
 * nested in ColorsHelper join with an output folder. Each name ends in .gif, matching the GIF
 * format that GenerateImages passes to every Save, so the extension agrees with the file content.
 */
namespace C1.D2H.Gui.Themes.ToolbarGraphics
{
	internal class Images
	{
		/// <summary>
		/// Names for the pieces drawn at the full corrected toolbar height with the larger corner
		/// size.
		/// </summary>
		internal class ToolbarImages
		{
			// наименования картинок для тулбара
			internal static readonly string LeftTopCorner = "leftup.gif";
			internal static readonly string RightTopCorner = "rightup.gif";
			internal static readonly string LeftBottomCorner = "leftdown.gif";
			internal static readonly string RightBottomCorner = "rightdown.gif";
			internal static readonly string LeftBorder = "left.gif";
			internal static readonly string RightBorder = "right.gif";
			internal static readonly string TopBorder = "top.gif";
			internal static readonly string BottomtBorder = "bottom.gif";
			internal static readonly string LeftTopCornerNull = "leftup0.gif"; // первый ноль - чтобы не было коллизии с сущ. картинками
			internal static readonly string RightTopCornerNull = "rightup0.gif";
			internal static readonly string LeftBottomCornerNull = "leftdown0.gif";
			internal static readonly string RightBottomCornerNull = "rightdown0.gif";
			internal static readonly string LeftBorderNull = "left0.gif";
			internal static readonly string RightBorderNull = "right0.gif";
			internal static readonly string TopBorderNull = "top0.gif";
			internal static readonly string BottomtBorderNull = "bottom0.gif";
			internal static readonly string Body = "body.gif";
			internal static readonly string BodyNull = "body0.gif";
		}

		/// <summary>
		/// Names for the pieces cut to button height; the small suffix keeps them apart from the
		/// toolbar names, since all three sets are written into the same folder.
		/// </summary>
		internal class GroupImages
		{
			// наименования картинок для группы
			internal static readonly string LeftTopCorner = "leftupsmall.gif";
			internal static readonly string RightTopCorner = "rightupsmall.gif";
			internal static readonly string LeftBottomCorner = "leftdownsmall.gif";
			internal static readonly string RightBottomCorner = "rightdownsmall.gif";
			internal static readonly string LeftBorder = "leftsmall.gif";
			internal static readonly string RightBorder = "rightsmall.gif";
			internal static readonly string TopBorder = "topsmall.gif";
			internal static readonly string BottomtBorder = "bottomsmall.gif";
			internal static readonly string LeftTopCornerNull = "leftupsmall0.gif"; // первый ноль - чтобы не было коллизии с сущ. картинками
			internal static readonly string RightTopCornerNull = "rightupsmall0.gif";
			internal static readonly string LeftBottomCornerNull = "leftdownsmall0.gif";
			internal static readonly string RightBottomCornerNull = "rightdownsmall0.gif";
			internal static readonly string LeftBorderNull = "leftsmall0.gif";
			internal static readonly string RightBorderNull = "rightsmall0.gif";
			internal static readonly string TopBorderNull = "topsmall0.gif";
			internal static readonly string BottomtBorderNull = "bottomsmall0.gif";
			internal static readonly string Body = "bodysmall.gif";
			internal static readonly string BodyNull = "bodysmall0.gif";
			/// <summary>
			/// GenerateImages writes the separator from the unlit group panel only.
			/// </summary>
			internal static readonly string Separator = "separator.gif";
		}

		/// <summary>
		/// Both button images come from the group panel built over the unlit background, whose
		/// colors carry the hover and selected button colors.
		/// </summary>
		internal class ButtonImages
		{
			// наименования картинок для кнопок
			internal static readonly string SelectedButton = "selectedbutton.gif";
			internal static readonly string HoverButton = "hoverbutton.gif";
		}
	}
}
