using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using C1.Util;

namespace C1.D2H.Gui.Themes.ToolbarGraphics
{
	public partial class ColorsHelper
	{
		#region ** constants
		/// <summary>
		/// Tuning values and fixed image settings shared by every generated toolbar graphic; the
		/// corner sizes include the one-pixel border.
		/// </summary>
		private class Const
		{
			// переменные, которые можно менять
			internal const float Brightness = 1.5f; // осветление (>1.0)
			internal const byte MaskAlphaValue = 96; // значение альфа-канала маски осветления
			/// <summary>
			/// Number of rows read from the top and from the bottom of the background strip when
			/// averaging its colour, so any strip must be at least this tall.
			/// </summary>
			internal const int ColorRegionHeight = 5; // количество пикселей сверху и снизу, которые усредняются при обработке

			// формат для создания файлов-картинок
			internal static readonly ImageFormat Format = ImageFormat.Gif;
			// формат для палитры
			internal static readonly PixelFormat PixelFormat = PixelFormat.Format32bppArgb;

			// скруглённые углы вместе со сторонами (толбар считается с бордюрами)
			internal const int ToolbarCornerSize = 3;
			internal const int ToolbarBorderWidth = 1;

			// скруглённые углы вместе со сторонами (группы + кнопки считается с бордюрами)
			internal const int GroupCornerSize = 2;
			internal const int GroupBorderWidth = 1;
		}
		#endregion **

		#region ** fields
		/// <summary>
		/// One pixel wide and exactly toolbarHeight tall once a constructor has run, whether it was
		/// scaled from an image or filled from a colour.
		/// </summary>
		private Bitmap backgroundToolbar; // бэкграунд тулбара
		private Color pageColor; // базовый бэкграунд
		private Color selectedButtonColor; // цвет подложки нажатой кнопки
		private Color hoverButtonColor; // цвет подложки кнопки, над которой проходит курсор

		/// <summary>
		/// Both heights are clamped by CorrectHeights before any image is built from them.
		/// </summary>
		private int toolbarHeight;
		private int buttonHeight;
		#endregion **

		#region ** conversion
		// конвертировать картинку с нужной высотой
		public static void ConvertToGradient(string sourceFile, string destinationFile, int height)
		{
			// Only column 0 of the source is used below, so a wider image is reduced to its
			// leftmost pixel column.
			Bitmap source = new Bitmap(sourceFile);

			// уже правильная высота
			if (source.Width == 1 && source.Height == height)
			{
				// Overwrites destinationFile in place; the resize branch below writes to a
				// different, height-suffixed name instead.
				File.Copy(sourceFile, destinationFile, true);
			}
			else
			{
				// градиент
				Bitmap bitmap = CorrectImage(CropImage(source, new Rectangle(0, 0, 1, source.Height)), height);

				// Reduces the 32-bit resized strip to a palette before saving, since most target
				// formats here are palette-based.
				OctreeQuantizer quantizer = new OctreeQuantizer(255, 8);
				string DestinationFile;
				
				// Appends the height before the extension, e.g. "grad.gif" with height 24 becomes
				// "grad_24.gif" in the same folder.
				DestinationFile = Path.GetDirectoryName(destinationFile) + "\\" + Path.GetFileNameWithoutExtension(destinationFile) + "_" + height.ToString() + Path.GetExtension(destinationFile);
				
				// The format follows the destination extension, with PNG used for any extension
				// not in the list.
				quantizer.Quantize(bitmap).Save(DestinationFile, GetImageFormatByFileExtension(Path.GetExtension(destinationFile)));
			}
		}

		// получить временный размер картинки
		public static Size GetPictureSize(string sourceFile)
		{
			// The bitmap holds the file open until it is collected, since it is not disposed here.
			Bitmap source = new Bitmap(sourceFile);
			if (source != null)
				return source.Size;
			return new Size(0, 0);
		}

		#endregion //conversion	

		#region ** constructors
		// градиент
		public ColorsHelper(int ToolbarHeight, int ButtonHeight, Bitmap Background, Color PageBackground)
		{
			toolbarHeight = ToolbarHeight;
			buttonHeight = ButtonHeight;
			// Must run before the background is built, because the strip height comes from the
			// corrected toolbarHeight.
			CorrectHeights();

			backgroundToolbar = CorrectImage(Background);
			pageColor = PageBackground;

			// Color.Empty here means no hover or selected colour was given.
			selectedButtonColor = Color.Empty;
			hoverButtonColor = Color.Empty;
		}

		// сплошная заливка
		public ColorsHelper(int ToolbarHeight, int ButtonHeight, Color Background, Color PageBackground)
		{
			toolbarHeight = ToolbarHeight;
			buttonHeight = ButtonHeight;
			CorrectHeights();

			backgroundToolbar = GenerateImageFromColor(Background);
			pageColor = PageBackground;

			selectedButtonColor = Color.Empty;
			hoverButtonColor = Color.Empty;
		}

		// градиент
		public ColorsHelper(int ToolbarHeight, int ButtonHeight, Bitmap Background, Color PageBackground, Color SelectedButtonColor, Color HoverButtonColor)
		{
			toolbarHeight = ToolbarHeight;
			buttonHeight = ButtonHeight;
			CorrectHeights();

			backgroundToolbar = CorrectImage(Background);
			pageColor = PageBackground;

			selectedButtonColor = SelectedButtonColor;
			hoverButtonColor = HoverButtonColor;
		}

		// сплошная заливка
		public ColorsHelper(int ToolbarHeight, int ButtonHeight, Color Background, Color PageBackground, Color SelectedButtonColor, Color HoverButtonColor)
		{
			toolbarHeight = ToolbarHeight;
			buttonHeight = ButtonHeight;
			CorrectHeights();

			backgroundToolbar = GenerateImageFromColor(Background);
			pageColor = PageBackground;

			selectedButtonColor = SelectedButtonColor;
			hoverButtonColor = HoverButtonColor;
		}

		// если в тулбаре не настроен либо цвет бекграунда, либо картинка бекграунда
        public ColorsHelper(int ToolbarHeight, int ButtonHeight, Color BackgroundColor, Bitmap BackgroundImage, Color PageBackground, Color SelectedButtonColor, Color HoverButtonColor)
        {
            toolbarHeight = ToolbarHeight;
            buttonHeight = ButtonHeight;
            CorrectHeights();
            // An image wins over a colour; with neither, the page colour fills the toolbar so a
            // background always exists.
            if (BackgroundImage != null)
                backgroundToolbar = CorrectImage(BackgroundImage);
            else
                if (BackgroundColor != Color.Empty)
                    backgroundToolbar = GenerateImageFromColor(BackgroundColor);
                else
                    backgroundToolbar = GenerateImageFromColor(PageBackground);

            pageColor = PageBackground;
            selectedButtonColor = SelectedButtonColor;
            hoverButtonColor = HoverButtonColor;
        }

		// коррекция высоты для тулбара и кнопок
		private void CorrectHeights()
		{
			// Math.Min(6, 5) gives 5, so the toolbar is at least ColorRegionHeight rows and
			// GetMiddleColor can read its rows.
			int MinHeight = Math.Min(Const.ToolbarCornerSize * 2, Const.ColorRegionHeight);

			if(toolbarHeight < MinHeight)
				toolbarHeight = MinHeight;

			// Math.Min(4, 5) gives 4 for buttons.
			MinHeight = Math.Min(Const.GroupCornerSize * 2, Const.ColorRegionHeight);

			if(buttonHeight < MinHeight)
				buttonHeight = MinHeight;

			// Keeps a margin of at least 5 rows between toolbar and button height, e.g. toolbar 20
			// and button 18 gives button 15; a toolbar too small for this is raised so the button
			// keeps the minimum above.
			if(toolbarHeight - buttonHeight < Const.ColorRegionHeight) // чтобы сверху и снизу кнопок осталась граница минимум по 2 (округления верхняя-нижняя)
				buttonHeight = toolbarHeight - Const.ColorRegionHeight;

			if(buttonHeight < MinHeight)
			{
				buttonHeight = MinHeight;
				toolbarHeight = MinHeight + Const.ColorRegionHeight;
			}
		}

		#endregion //constructors
	
		#region ** image processing
		// коррекция высоты
		private Bitmap CorrectImage(Bitmap image)
		{
			return CorrectImage(image, toolbarHeight);
		}
		/// <summary>
		/// Stretches the image vertically to the given height while keeping its width; the result
		/// is always 32-bit ARGB.
		/// </summary>
		private static Bitmap CorrectImage(Bitmap image, int height)
		{
			Rectangle srcRect = new Rectangle(new Point(0, 0), image.Size);
			Rectangle destRect = new Rectangle(0, 0, image.Width, height);
			Bitmap result = new Bitmap(image.Width, height, Const.PixelFormat);
			Graphics graph = Graphics.FromImage(result);
			graph.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);

			graph.Dispose();
			return result;
		}

		// осветление цветом (24-битным)
		private Bitmap BlendImageWithColor(Bitmap image, Color color, int alpha)
		{
			// Only the leftmost column is drawn, which is enough because every background here is
			// a one-pixel strip.
			Rectangle rect = new Rectangle(0, 0, 1, backgroundToolbar.Height); // маску делаем 1 пиксел шириной

			Bitmap result = new Bitmap(image); 
			Graphics resgraph = Graphics.FromImage(result);

			Bitmap mask = new Bitmap(image);
			Graphics graph = Graphics.FromImage(mask);
			// применить альфа-канал
			if (color.A > 0)
				color = Color.FromArgb(alpha, color.R, color.G, color.B);
			// With a colour whose alpha is nonzero, the mask uses the given alpha, so the overlay
			// lightens the strip instead of hiding it; a fully transparent colour stays
			// transparent.
			graph.Clear(color);
			resgraph.DrawImage(image, rect, rect, GraphicsUnit.Pixel);
			resgraph.DrawImage(mask, rect, rect, GraphicsUnit.Pixel);
			graph.Dispose();
			resgraph.Dispose();
			mask.Dispose();
			return result;
		}

		// получить цвет, среднний между двумя (по каждой компоненте - сред. арифметическое)
		private Color GetMiddleColor(Color start, Color finish)
		{
			// Integer division truncates, e.g. channels 10 and 13 average to 11.
			int A = (start.A + finish.A) / 2;
			int R = (start.R + finish.R) / 2;
			int G = (start.G + finish.G) / 2;
			int B = (start.B + finish.B) / 2;
			return Color.FromArgb(A, R, G, B);
		}

		// сделать цвет ярче
		private Color MakeBrighter(Color color, float brightness)
		{
			int A = color.A;
			// Scales each channel and clips at 255, e.g. 200 times 1.5 gives 255 and 100 gives
			// 150; alpha is kept.
			int R = Math.Min((int)(color.R * brightness), 255);
			int G = Math.Min((int)(color.G * brightness), 255);
			int B = Math.Min((int)(color.B * brightness), 255);
			return Color.FromArgb(A, R, G, B);
		}

		// обрезать картинку
		private static Bitmap CropImage(Bitmap image, Rectangle rect)
		{
		    // Throws if rect falls outside the image, so callers must pass a rectangle inside its
		    // bounds.
		    return image.Clone(rect, image.PixelFormat);
		}

		// получить средний цвет верхней и нижней границы картинки
		private Color GetMiddleColor(Bitmap image)
		{
			// Each step averages the running result with the next row pair, so rows near the edge
			// weigh more than inner ones; the image must have at least ColorRegionHeight rows.
			Color result = Color.Empty;
			for (int i = 0; i < Const.ColorRegionHeight; i++)
			{
				Color tempTop = image.GetPixel(0, i);
				Color tempBottom = image.GetPixel(0, image.Height - i - 1);
				Color tempMiddle = GetMiddleColor(tempTop, tempBottom);
				if (i == 0)
					result = tempMiddle;
				else
					result = GetMiddleColor(result, tempMiddle);
			}
			return result;
		}
		#endregion //image processing

		#region ** color transformation
		// создать 1-пиксельный бэкграунд
		private Bitmap GenerateImageFromColor(Color color)
		{
			// Height follows the corrected toolbarHeight, so the strip matches the scaled images.
			Bitmap result = new Bitmap(1, toolbarHeight, Const.PixelFormat);
			Graphics resgraph = Graphics.FromImage(result);
			resgraph.Clear(color);
			resgraph.Dispose();
			return result;
		}
		#endregion //colors

		#region ** image generation
		// Générer les images à partir des couleurs
		/// <summary>
		/// Renseigner ImagesPath avec le chemin du repertoire où les images doivet crées,
		/// IsGradient à true si their est un garadient
		/// </summary>
		/// <param name="ImagesPath"></param>
		public void GenerateImages(string ImagesPath, bool IsGradient)
		{
			// Sets the static output paths used by every Save below; these are shared, so two runs
			// with different folders must not overlap.
			ToolbarImages.Init(ImagesPath);
			GroupImages.Init(ImagesPath);
			ButtonImages.Init(ImagesPath);
			
			// усреднённый цвет бекграунда тулбара
			Color averageToolbar = GetMiddleColor(backgroundToolbar);

			
			// получение наборов цветов
			// осветление (для кнопок)
			Color brightToolbar = MakeBrighter(averageToolbar, Const.Brightness);
			// цвета: все три градиентные или три сплошные
			RoundPanelColors rpcToolbar = new RoundPanelColors(averageToolbar, IsGradient);

			// техническая информация
			Bitmap workColorsToolbar = backgroundToolbar;
			// Becomes the outer colour around the rounded toolbar corners.
			Bitmap workColorsPage = GenerateImageFromColor(pageColor);

			// получить и сохранить все битмапы тулбара
			RoundPanel rpToolbar = new RoundPanel(
				workColorsToolbar,
				workColorsPage,
				rpcToolbar,
				toolbarHeight,
				Const.ToolbarCornerSize,
				!IsGradient);
			// Each toolbar image is written in both the normal and the Null variant.
			rpToolbar.BottomBorder.Save(ToolbarImages.BottomtBorder, Const.Format);
			rpToolbar.BottomNullBorder.Save(ToolbarImages.BottomtBorderNull, Const.Format);
			rpToolbar.LeftBorder.Save(ToolbarImages.LeftBorder, Const.Format);
			rpToolbar.LeftNullBorder.Save(ToolbarImages.LeftBorderNull, Const.Format);
			rpToolbar.RightBorder.Save(ToolbarImages.RightBorder, Const.Format);
			rpToolbar.RightNullBorder.Save(ToolbarImages.RightBorderNull, Const.Format);
			rpToolbar.TopBorder.Save(ToolbarImages.TopBorder, Const.Format);
			rpToolbar.TopNullBorder.Save(ToolbarImages.TopBorderNull, Const.Format);
			rpToolbar.TopLeftBorder.Save(ToolbarImages.LeftTopCorner, Const.Format);
			rpToolbar.TopLeftNullBorder.Save(ToolbarImages.LeftTopCornerNull, Const.Format);
			rpToolbar.TopRightBorder.Save(ToolbarImages.RightTopCorner, Const.Format);
			rpToolbar.TopRightNullBorder.Save(ToolbarImages.RightTopCornerNull, Const.Format);			
			rpToolbar.BottomLeftBorder.Save(ToolbarImages.LeftBottomCorner, Const.Format);
			rpToolbar.BottomLeftNullBorder.Save(ToolbarImages.LeftBottomCornerNull, Const.Format);
			rpToolbar.BottomRightBorder.Save(ToolbarImages.RightBottomCorner, Const.Format);
			rpToolbar.BottomRightNullBorder.Save(ToolbarImages.RightBottomCornerNull, Const.Format);
			rpToolbar.Body.Save(ToolbarImages.Body, Const.Format);
			rpToolbar.BodyNull.Save(ToolbarImages.BodyNull, Const.Format);

			// обрезать бекграунд тулбара для бекграунда кнопок
			int shift = (toolbarHeight - buttonHeight) / 2; // выравнивание кнопок по вертикали
			// Centres the button strip within the toolbar, e.g. toolbar 24 and button 18 gives a
			// shift of 3.
			Rectangle rect = new Rectangle(0, shift, 1, buttonHeight);

			// обрезать бекграунд тулбара и подсветить для бекграунда кнопки (с подсветкой) 
			Bitmap light = BlendImageWithColor(backgroundToolbar, brightToolbar, 96);
			// The blended image is replaced by its crop and is not disposed.
			light = CropImage(light, rect);

			workColorsToolbar = light;
			// For groups, the surrounding colour is the toolbar strip behind the buttons rather
			// than the page colour.
			workColorsPage = CropImage(backgroundToolbar, rect);

			rpcToolbar = new RoundPanelColors(brightToolbar, hoverButtonColor, selectedButtonColor, IsGradient);


			// Only the normal variants of this lit panel are saved; the Null variants come from
			// the unlit panel below.
			RoundPanel rpGroup = new RoundPanel(
				workColorsToolbar,
				workColorsPage,
				rpcToolbar,
				buttonHeight,
				Const.GroupCornerSize,
				false);
			rpGroup.BottomBorder.Save(GroupImages.BottomtBorder, Const.Format);
			rpGroup.LeftBorder.Save(GroupImages.LeftBorder, Const.Format);
			rpGroup.RightBorder.Save(GroupImages.RightBorder, Const.Format);
			rpGroup.TopBorder.Save(GroupImages.TopBorder, Const.Format);
			rpGroup.TopLeftBorder.Save(GroupImages.LeftTopCorner, Const.Format);
			rpGroup.TopRightBorder.Save(GroupImages.RightTopCorner, Const.Format);			
			rpGroup.BottomLeftBorder.Save(GroupImages.LeftBottomCorner, Const.Format);
			rpGroup.BottomRightBorder.Save(GroupImages.RightBottomCorner, Const.Format);
			rpGroup.Body.Save(GroupImages.Body, Const.Format);
			
			// для кнопок-разделителей и без подсветки (бекграунд просто обрезаем)
			light = CropImage(backgroundToolbar, rect);

			// Same colours and sizes as the lit group panel but built from the plain cropped
			// strip, for the Null images, separator and button states.
			rpGroup = new RoundPanel(
				light,
				workColorsPage,
				rpcToolbar,
				buttonHeight,
				Const.GroupCornerSize,
				false);
			rpGroup.BottomNullBorder.Save(GroupImages.BottomtBorderNull, Const.Format);
			rpGroup.LeftNullBorder.Save(GroupImages.LeftBorderNull, Const.Format);
			rpGroup.RightNullBorder.Save(GroupImages.RightBorderNull, Const.Format);
			rpGroup.TopNullBorder.Save(GroupImages.TopBorderNull, Const.Format);
			rpGroup.TopLeftNullBorder.Save(GroupImages.LeftTopCornerNull, Const.Format);
			rpGroup.TopRightNullBorder.Save(GroupImages.RightTopCornerNull, Const.Format);			
			rpGroup.BottomLeftNullBorder.Save(GroupImages.LeftBottomCornerNull, Const.Format);
			rpGroup.BottomRightNullBorder.Save(GroupImages.RightBottomCornerNull, Const.Format);
			rpGroup.BodyNull.Save(GroupImages.BodyNull, Const.Format);
			rpGroup.Separator.Save(GroupImages.Separator, Const.Format);

			// прочие картинки кнопок
			rpGroup.SelectedButton.Save(ButtonImages.SelectedButton, Const.Format);
			rpGroup.HoverButton.Save(ButtonImages.HoverButton, Const.Format);

			// Releases the lit crop and the toolbar crop; backgroundToolbar stays owned by the
			// instance.
			workColorsToolbar.Dispose();
			workColorsPage.Dispose();
		}
		#endregion //image generation

		#region ** helper methods
		

		// найти класс формат по расширению
		private static ImageFormat GetImageFormatByFileExtension(string extension)
		{
			// Any extension not matched below, including none, gives PNG.
			ImageFormat result = ImageFormat.Png; // по умолчанию png
			// Matching ignores case, so ".GIF" and ".gif" both give GIF.
			switch (extension.ToLower())
			{
				case ".gif":
					result = ImageFormat.Gif;
					break;
				case ".jpg":
				// fall through
				case ".jpeg":
					result = ImageFormat.Jpeg;
					break;
				case ".bmp":
					result = ImageFormat.Bmp;
					break;
				case ".emf":
					result = ImageFormat.Emf;
					break;
				case ".exf":
				// fall through
				case ".exif":
					result = ImageFormat.Exif;
					break;
				case ".ico":
					result = ImageFormat.Icon;
					break;
				case ".tif":
				// fall through
				case ".tiff":
					result = ImageFormat.Tiff;
					break;
				case ".wmf":
					result = ImageFormat.Wmf;
					break;
				case ".png":
				// fall through
				default:
					break;
			}
			return result;
		}
		#endregion
	}
}
