/*
 * Renders a rounded toolbar panel image from a one-column body strip and a background strip, then
 * serves pieces of it as palette-reduced bitmaps. The constructor runs a fixed sequence. The panel
 * bitmap is sized, and the crop rectangles are laid out against its width. Button and separator
 * strips are built, and the body's first column is repeated across the panel. Corner triangles are
 * refilled from the background, and the result is cloned into a second bitmap that receives the
 * border lines. Properties named with Null crop the borderless panel, the others crop the bordered
 * copy, and every property crops and quantizes again on each read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util;

namespace C1.D2H.Gui.Themes.ToolbarGraphics
{
	public class RoundPanel
	{
		internal const byte ButtonTransperancy = 78;
		private Bitmap background;
		private Bitmap body;
		private Bitmap selectedButton;
		private Bitmap hoverButton;
		private Bitmap separator;
		private int height;
		private int cornerSize;
		private RoundPanelColors colors;
		/// <summary>
		/// Borderless panel: after construction it holds the repeated body column with
		/// background-filled corner triangles, or is fully transparent when the colors are not
		/// gradient.
		/// </summary>
		private Bitmap panel;
		/// <summary>
		/// Clone of panel taken before any border is drawn, so border lines land only in this
		/// bitmap.
		/// </summary>
		private Bitmap panelBorder;
		/// <summary>
		/// Crop rectangles filled by InitRects; several depend on panel's width, so panel must
		/// exist before InitRects runs.
		/// </summary>
		Rectangle bodyRect;
		Rectangle topRect;
		Rectangle bottomRect;
		Rectangle leftRect;
		Rectangle rightRect;
		Rectangle topLeftRect;
		Rectangle topRightRect;
		Rectangle bottomLeftRect;
		Rectangle bottomRightRect;
		OctreeQuantizer quantizer = new OctreeQuantizer(255, 8);

		public Bitmap Panel
		{
      get { return panel; }
		}

		public Bitmap PanelBorder
		{
      get { return panelBorder; }
		}

		/// <summary>
		/// Height must exceed 4, because the separator is Height - 4 tall. Background needs at
		/// least Height rows, because corners and button strips read it by row. With CornerSize 4
		/// and Height 24 the panel is 108 by 24 pixels.
		/// </summary>
		public RoundPanel(Bitmap Body, Bitmap BackgroundImage, 
            RoundPanelColors Colors, int Height, int CornerSize, bool ToolbarAndNotGradient)
		{
			body = Body;
			background = BackgroundImage;
			height = Height;
			cornerSize = CornerSize;
			colors = Colors;
			// Scaling body only fixes the size; DrawRectangularPanel replaces the content column
			// by column.
			panel = new Bitmap(body, 100 + 2 * cornerSize, height);

			InitRects();
			GenerateButtons();
			DrawRectangularPanel();
			DeleteCorners();
			// The clone must come after DeleteCorners, so the bordered copy also has the cut
			// corners. It must come before DrawBorders, so panel stays free of border lines.
			panelBorder = CopyPanel();
			DrawBorders();

			// Flat colors: panel becomes fully transparent and the bordered copy keeps only a
			// frame.
			if (!colors.IsGradient)
			{
				// Inset of the interior cleared in panelBorder. 2 keeps the Border line at index 0
				// and the InnerBorder line at index 1. 0 clears everything before a black
				// one-pixel frame is drawn.
				int i = 2;
				if (ToolbarAndNotGradient)
					i = 0;
				for (int c = 0; c < panel.Width; c++)
                    for (int r = 0; r < panel.Height; r++)
                    {
                        panel.SetPixel(c, r, Color.Transparent);
                    }

				for (int c = i; c < panelBorder.Width - i; c++)
                    for (int r = i; r < panelBorder.Height - i; r++)
                    {
                        panelBorder.SetPixel(c, r, Color.Transparent);
                    }

				// Corner pixels go transparent; in the toolbar case the black frame drawn below
				// paints over them again.
				panel.SetPixel(0, 0, Color.Transparent);
				panelBorder.SetPixel(0, 0, Color.Transparent);
				panel.SetPixel(0, panel.Height - 1, Color.Transparent);
				panelBorder.SetPixel(0, panelBorder.Height - 1, Color.Transparent);
				panel.SetPixel(panel.Width - 1, 0, Color.Transparent);
				panelBorder.SetPixel(panelBorder.Width - 1, 0, Color.Transparent);
				panel.SetPixel(panel.Width - 1, panel.Height - 1, Color.Transparent);
				panelBorder.SetPixel(panelBorder.Width - 1, panelBorder.Height - 1, Color.Transparent);

				if (ToolbarAndNotGradient)
				{
					for(int c = 0; c < panelBorder.Width; c++)
					{
                        panelBorder.SetPixel(c, 0, Color.Black);
                        panelBorder.SetPixel(c, panelBorder.Height - 1, Color.Black);
					}
					for (int r = 0; r < panelBorder.Height; r++)
					{
						panelBorder.SetPixel(0, r, Color.Black);
                        panelBorder.SetPixel(panelBorder.Width - 1, r, Color.Black);
					}
				}

			}
		}

		/// <summary>
		/// Rows 0 and height-1 are border rows, so the body and side strips span rows 1 to
		/// height-2. Side strips are cornerSize wide; all others are one pixel wide or tall.
		/// Example: cornerSize 4, height 24, width 108 gives bodyRect (4,1,1,22) and rightRect
		/// (104,1,4,22).
		/// </summary>
		private void InitRects()
		{
			bodyRect = new Rectangle(cornerSize, 1, 1, height - 2);
			topRect = new Rectangle(cornerSize, 0, 1, 1);
			bottomRect = new Rectangle(cornerSize, height - 1, 1, 1);
			leftRect = new Rectangle(0, 1, cornerSize, height - 2);
			rightRect = new Rectangle(panel.Width - cornerSize, 1, cornerSize, height - 2);
			topLeftRect = new Rectangle(0, 0, cornerSize, 1);
			topRightRect = new Rectangle(panel.Width - cornerSize, 0, cornerSize, 1);
			bottomLeftRect = new Rectangle(0, panel.Height - 1, cornerSize, 1);
			bottomRightRect = new Rectangle(panel.Width - cornerSize, panel.Height - 1, cornerSize, 1);
		}

		/// <summary>
		/// Scales R, G and B by the factor with truncation and keeps alpha, so 0.73 turns 200 into
		/// 146; the clamp at 0 only acts for negative factors.
		/// </summary>
		private Color MakeDarker(Color color, float darkness)
		{
			int alpha = color.A;
			int red = Math.Max((int)(color.R * darkness), 0);
			int green = Math.Max((int)(color.G * darkness), 0);
			int blue = Math.Max((int)(color.B * darkness), 0);
			return Color.FromArgb(alpha, red, green, blue);
		}

		/// <summary>
		/// Caps each channel at 255, so 1.28 times 220 (281.6) yields 255.
		/// </summary>
		private Color MakeBrighter(Color color, float brightness)
		{
            int alpha = color.A;
			int red = Math.Min((int)(color.R * brightness), 255);
			int green = Math.Min((int)(color.G * brightness), 255);
			int blue = Math.Min((int)(color.B * brightness), 255);
			return Color.FromArgb(alpha, red, green, blue);
		}

		/// <summary>
		/// Returns a new bitmap in the source pixel format; rect must lie inside image.
		/// </summary>
		private Bitmap CropImage(Bitmap image, Rectangle rect)
		{
			return image.Clone(rect, image.PixelFormat);
		}

		/// <summary>
		/// Only column 0 changes: it is redrawn from image, then overlaid with the color at the
		/// given alpha. Other columns remain a plain copy of image.
		/// </summary>
		private Bitmap BlendImageWithColor(Bitmap image, Color color, int alpha)
		{
			Rectangle oneLineRect = new Rectangle(0, 0, 1, image.Height);
			Bitmap result = new Bitmap(image);
			Graphics gr = Graphics.FromImage(result);
			Bitmap back = new Bitmap(image);
			Graphics gr2 = Graphics.FromImage(back);
			color = Color.FromArgb(alpha, color.R, color.G, color.B);
			gr2.Clear(color);
			gr.DrawImage(image, oneLineRect, oneLineRect, GraphicsUnit.Pixel);
			gr.DrawImage(back, oneLineRect, oneLineRect, GraphicsUnit.Pixel); 
			gr2.Dispose();
			gr.Dispose();
			back.Dispose();
			return result;
		}

		/// <summary>
		/// Averages each channel with integer division. If either end is fully transparent, its RGB
		/// is ignored and the other end's RGB is kept with halved alpha. So transparent black with
		/// opaque (255,100,100,100) gives (127,100,100,100), not a darkened color.
		/// </summary>
		private Color GetMiddleColor(Color start, Color finish)
		{
			if (start.A == 0)
				return Color.FromArgb((start.A + finish.A) / 2, finish);
			if (finish.A == 0)
				return Color.FromArgb((start.A + finish.A) / 2, start);
			int a = (start.A + finish.A) / 2;
			int r = (start.R + finish.R) / 2;
			int g = (start.G + finish.G) / 2;
			int b = (start.B + finish.B) / 2;
			return Color.FromArgb(a, r, g, b);
		}

		/// <summary>
		/// Keeps only the size of image; every pixel becomes color.
		/// </summary>
		private Bitmap ReplaceColor(Bitmap image, Color color)
		{
			Bitmap result = new Bitmap(image);
			Graphics g = Graphics.FromImage(result);
			g.Clear(color);
			g.Dispose();
			return result;
		}

		/// <summary>
		/// Uses luma weights 0.3, 0.59 and 0.11 with truncation, so (200,100,50) gives 124; source
		/// alpha is dropped and output pixels are opaque.
		/// </summary>
		public Bitmap ConvertToGrayscale(Bitmap source)
		{
			Bitmap bm =
			new Bitmap(source.Width, source.Height);

			for (int Y = 0; Y < bm.Height; Y++)
			{
				for (int X = 0; X < bm.Width; X++)
				{
					Color c = source.GetPixel(X, Y);
					int rgb = (int)(c.R * 0.3 + c.G * 0.59 + c.B * 0.11);
					bm.SetPixel(X, Y, Color.FromArgb(rgb, rgb, rgb));
				}
			}
			return bm;
		}

		/// <summary>
		/// Each pixel keeps the lightness of its grayscale value and takes hue and saturation from
		/// color, so the strip's shading survives in the new tint.
		/// </summary>
		private Bitmap Colorize(Bitmap image2, Color color)
		{
			Bitmap image1 = ConvertToGrayscale(image2);
			float Hue = color.GetHue();
			float Saturation = color.GetSaturation();
			Bitmap result = new Bitmap(image1);
			for (int w = 0; w < result.Width; w++)
			{
				for (int h = 0; h < result.Height; h++)
				{
					result.SetPixel(w, h, ColorFromAhsb(255, Hue, Saturation, image1.GetPixel(w, h).GetBrightness()));
				}
			}
			return result;
		}

		/// <summary>
		/// Converts hue in degrees with saturation and lightness in 0..1, the scale
		/// Color.GetBrightness returns, into RGB; zero saturation yields a gray of b*255.
		/// </summary>
		public Color ColorFromAhsb(int a, float h, float s, float b)
		{
			if (0 == s)
			{
				return Color.FromArgb(a, Convert.ToInt32(b * 255), Convert.ToInt32(b * 255), Convert.ToInt32(b * 255));
			}

			float fMax, fMid, fMin;
			int iSextant, iMax, iMid, iMin;

			// fMax and fMin are the largest and smallest channel; their spread shrinks as
			// lightness moves away from 0.5.
			if (0.5 < b)
			{
				fMax = b - (b * s) + s;
				fMin = b + (b * s) - s;
			}
			else
			{
				fMax = b + (b * s);
				fMin = b - (b * s);
			}

			// The sextant 0..5 decides which channel is max, mid and min. The next lines turn h
			// into the offset within that sextant: [0,1) for even sextants, [-1,0) for odd ones.
			// Example: h 120, s 1, b 0.5 gives fMax 1 and fMin 0. The sextant is 2 with offset 0,
			// so fMid is 0 and case 2 returns (0,255,0).
			iSextant = (int)Math.Floor((double)(h / 60f));
			// Hues of 300 or more go negative so sextant 5 also gets an offset in [-1,0).
			if (300f <= h)
			{
				h -= 360f;
			}
			h /= 60f;
			h -= 2f * (float)Math.Floor(((iSextant + 1f) % 6f) / 2f);
			if (0 == iSextant % 2)
			{
				fMid = h * (fMax - fMin) + fMin;
			}
			else
			{
				fMid = fMin - h * (fMax - fMin);
			}

			// Convert.ToInt32 rounds to the nearest integer, with halves going to even.
			iMax = Convert.ToInt32(fMax * 255);
			iMid = Convert.ToInt32(fMid * 255);
			iMin = Convert.ToInt32(fMin * 255);

			switch (iSextant)
			{
				case 1:
					return Color.FromArgb(a, iMid, iMax, iMin);
				case 2:
					return Color.FromArgb(a, iMin, iMax, iMid);
				case 3:
					return Color.FromArgb(a, iMin, iMid, iMax);
				case 4:
					return Color.FromArgb(a, iMid, iMin, iMax);
				case 5:
					return Color.FromArgb(a, iMax, iMin, iMid);
				default:
					return Color.FromArgb(a, iMax, iMid, iMin);
			}
		}

		/// <summary>
		/// A draw at x overwrites every column from x rightwards, so column x ends up holding
		/// body's first column; the panel becomes that column repeated across its width.
		/// </summary>
		private void DrawRectangularPanel()
		{
			Graphics graphics = Graphics.FromImage(panel);
			for (int i = 0; i < panel.Width; i++)
				graphics.DrawImageUnscaled(body, i, 0);
			graphics.Dispose();
		}

		/// <summary>
		/// In each corner, a triangle with cornerSize/2 pixels per leg is overwritten with the
		/// background's column-0 pixel of the same row, mirrored for right and bottom corners.
		/// cornerSize 4 replaces 3 pixels per corner; cornerSize 1 replaces none.
		/// </summary>
		private void DeleteCorners()
		{
            for (int i = cornerSize / 2, x = 0; x < (i); x++)
            {
                for (int y = 0; y < (i - x); y++)
                {
                    Color c1 = background.GetPixel(0, y);
                    Color c2 = background.GetPixel(0, panel.Height - 1 - y);
                    panel.SetPixel(x, y, c1);
                    panel.SetPixel(panel.Width - 1 - x, y, c1);
                    panel.SetPixel(x, panel.Height - 1 - y, c2);
                    panel.SetPixel(panel.Width - 1 - x, panel.Height - 1 - y, c2);
                }
            }
		}

		/// <summary>
		/// Full-size clone, so later pixel writes to panelBorder leave panel untouched.
		/// </summary>
		private Bitmap CopyPanel()
		{
			GraphicsUnit paNewPanelBounds= GraphicsUnit.Pixel;
			return panel.Clone(panel.GetBounds(ref paNewPanelBounds),panel.PixelFormat);
		}

		/// <summary>
		/// The outer edge gets Border, skipping cornerSize pixels at each end of every side. Each
		/// corner is closed by a CornerBorder diagonal, for example from (cornerSize-1,0) to
		/// (0,cornerSize-1) at top left.
		/// </summary>
		private void DrawBorders()
		{
			for (int i = cornerSize; i < (panelBorder.Height - (cornerSize)); i++)
			{
				panelBorder.SetPixel(0, i, colors.Border);
                panelBorder.SetPixel(panelBorder.Width - 1, i, colors.Border);
			}
			for (int i = cornerSize; i < (panelBorder.Width - (cornerSize)); i++)
			{
                panelBorder.SetPixel(i, 0, colors.Border);
                panelBorder.SetPixel(i, panelBorder.Height - 1, colors.Border);
			}
			for (int j = 0; j < cornerSize; j++)
			{
				panelBorder.SetPixel(cornerSize - 1 - j, j, colors.CornerBorder);
                panelBorder.SetPixel(panelBorder.Width - 1 - j, panelBorder.Height - cornerSize + j, colors.CornerBorder);
                panelBorder.SetPixel(j, panelBorder.Height - cornerSize + j, colors.CornerBorder);
                panelBorder.SetPixel(panelBorder.Width - cornerSize + j, j, colors.CornerBorder);
			}

            // A softer diagonal one pixel outside the corner diagonal blends the background's
            // top-left pixel with the outer corner color; it is drawn only when cornerSize exceeds
            // 2.
            Color outerCornerBorder;
            if (cornerSize < 3)
                outerCornerBorder = GetMiddleColor(background.GetPixel(0, 0), colors.OuterCornerBorderLight);
            else
                outerCornerBorder = GetMiddleColor(background.GetPixel(0, 0), colors.OuterCornerBorderDark);
            
            if (cornerSize > 2)
            {
                for (int j = 0; j < cornerSize - 1; j++)
                {
                    panelBorder.SetPixel(cornerSize - 2 - j, j, outerCornerBorder);
                    panelBorder.SetPixel(panelBorder.Width - 1 - j, panelBorder.Height - cornerSize + j + 1, outerCornerBorder);
                    panelBorder.SetPixel(j, panelBorder.Height - cornerSize + j + 1, outerCornerBorder);
                    panelBorder.SetPixel(panelBorder.Width - cornerSize + j + 1, j, outerCornerBorder);
                }
            }

			// Inner ring at inset 1 in InnerBorder. Its corner diagonals run one pixel inside the
			// outer ones, such as from (cornerSize-1,1) to (1,cornerSize-1).
			for (int i = cornerSize; i < panelBorder.Height - (cornerSize); i++)
			{
				panelBorder.SetPixel(1, i, colors.InnerBorder);
				panelBorder.SetPixel(panelBorder.Width - 2, i, colors.InnerBorder);
			}
			for (int i = cornerSize; i < panelBorder.Width - (cornerSize); i++)
			{
				panelBorder.SetPixel(i, 1, colors.InnerBorder);
				panelBorder.SetPixel(i, panelBorder.Height - 2, colors.InnerBorder);
			}
			for (int j = 0; j < cornerSize - 1; j++)
			{
                panelBorder.SetPixel(cornerSize - 1 - j, j + 1, colors.InnerCornerBorder);
                panelBorder.SetPixel(panelBorder.Width - 2 - j, panelBorder.Height - cornerSize + j, colors.InnerCornerBorder);
                panelBorder.SetPixel(j + 1, panelBorder.Height - cornerSize + j, colors.InnerCornerBorder);
                panelBorder.SetPixel(panelBorder.Width - cornerSize + j, j + 1, colors.InnerCornerBorder);
			}
		}

		/// <summary>
		/// Stops at the first pixel that differs from the top-left one; a uniform image returns
		/// true only after every pixel is checked.
		/// </summary>
		private bool OneColoredImage(Bitmap image)
		{
			Color first = image.GetPixel(0, 0);
			for (int x = 0; x < image.Width; x++)
				for (int y = 0; y < image.Height; y++)
				{
					if (image.GetPixel(x, y) != first)
						return false;
				}
			return true;
		}

		/// <summary>
		/// Both strips are column 0 without its first and last rows, so they are height-2 tall.
		/// </summary>
		private void GenerateButtons()
		{
			Rectangle oneColumnRectangle = new Rectangle(0,1,1,height-2);
			Bitmap oneColumn = CropImage(body, oneColumnRectangle);
            Bitmap oneColumnBackground = CropImage(background, oneColumnRectangle);

            // Because && binds tighter than ||, each test below reads: flat mode, or a real
            // Selected or Hover color. A flat fill is used in flat mode or when the body column is
            // uniform; otherwise the background column is colorized. Gradient mode without such a
            // color reuses the plain body column.
            bool onecoloredImage = OneColoredImage(oneColumn);
            //this is a button of ribbon-like toolbar
            if (!colors.IsGradient || colors.Selected != Color.Empty && colors.Selected != Color.Transparent)
            {
                if (onecoloredImage || !colors.IsGradient)
                    selectedButton = ReplaceColor(oneColumnBackground, colors.Selected);
                else
                    selectedButton = Colorize(oneColumnBackground, colors.Selected);
            }
            else
                selectedButton = oneColumn;

			if (!colors.IsGradient || colors.Hover != Color.Empty && colors.Hover != Color.Transparent)
			{
				if (onecoloredImage || !colors.IsGradient)
                    hoverButton = ReplaceColor(oneColumnBackground, colors.Hover);
				else
                    hoverButton = Colorize(oneColumnBackground, colors.Hover);
			}
			else
				hoverButton = oneColumn;

			// Scaling body only sizes the 2-pixel strip; both columns are overwritten, so the
			// separator is SeparatorLeft beside SeparatorRight.
			separator = new Bitmap(body, 2, height - 4);
			for(int i=0;i<separator.Height;i++)
				separator.SetPixel(0,i,colors.SeparatorLeft);
			for(int i=0;i<separator.Height;i++)
				separator.SetPixel(1,i,colors.SeparatorRight);
		}

		//all these properties need color quantization as DTH skins do,
		//because the colors at the panel can be multiple based on the gradient
		//color count is reduced to 255
		public Bitmap SelectedButton
		{
			// Each read runs the quantizer again on the stored strip.
			get { return quantizer.Quantize(selectedButton); }
		}

		public Bitmap HoverButton
		{
			get { return quantizer.Quantize(hoverButton); }
		}

		public Bitmap Separator
		{
			get { return quantizer.Quantize(separator); }
		}
		public Bitmap Body
		{
			// Crops the bordered copy, so the first and last pixels of this strip hold the
			// InnerBorder color that crosses x = cornerSize on rows 1 and height-2.
			get { return quantizer.Quantize(CropImage(panelBorder, bodyRect)); }
		}
		public Bitmap BodyNull
		{
			get { return quantizer.Quantize(CropImage(panel, bodyRect)); }
		}
		public Bitmap TopNullBorder
		{
			get { return quantizer.Quantize(CropImage(panel, topRect)); }
		}
		public Bitmap BottomNullBorder
		{
			get { return quantizer.Quantize(CropImage(panel, bottomRect)); }
		}
		public Bitmap LeftNullBorder
		{
			get { return quantizer.Quantize(CropImage(panel, leftRect)); }
		}
		public Bitmap RightNullBorder
		{
			get { return quantizer.Quantize(CropImage(panel, rightRect)); }
		}
		public Bitmap TopBorder
		{
			get { return quantizer.Quantize(CropImage(panelBorder, topRect)); }
		}
		public Bitmap BottomBorder
		{
			get { return quantizer.Quantize(CropImage(panelBorder, bottomRect)); }
		}
		public Bitmap LeftBorder
		{
			get { return quantizer.Quantize(CropImage(panelBorder, leftRect)); }
		}
		public Bitmap RightBorder
		{
			get { return quantizer.Quantize(CropImage(panelBorder, rightRect)); }
		}
		public Bitmap TopRightBorder
		{
			get { return quantizer.Quantize(CropImage(panelBorder, topRightRect)); }
		}
		public Bitmap TopLeftBorder
		{
			get { return quantizer.Quantize(CropImage(panelBorder, topLeftRect)); }
		}
		public Bitmap BottomLeftBorder
		{
			get { return quantizer.Quantize(CropImage(panelBorder, bottomLeftRect)); }
		}
		public Bitmap BottomRightBorder
		{
			get { return quantizer.Quantize(CropImage(panelBorder, bottomRightRect)); }
		}
        /// <summary>
        /// Corner crops are cornerSize wide and one row tall; taken from panel they show that row's
        /// background-filled triangle pixels.
        /// </summary>
        public Bitmap TopRightNullBorder
        {
			get { return quantizer.Quantize(CropImage(panel, topRightRect)); }
        }
        public Bitmap TopLeftNullBorder
        {
			get { return quantizer.Quantize(CropImage(panel, topLeftRect)); }
        }
        public Bitmap BottomLeftNullBorder
        {
			get { return quantizer.Quantize(CropImage(panel, bottomLeftRect)); }
        }
        public Bitmap BottomRightNullBorder
        {
			get { return quantizer.Quantize(CropImage(panel, bottomRightRect)); }
        }
	}
}
