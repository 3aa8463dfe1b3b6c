/*
 * Converts any image to an 8-bit indexed bitmap with at most maxColors palette entries. Quantize
 * first copies the source into 32bpp ARGB pixels and buckets each pixel by the top maxColorBits
 * bits of every channel. It then keeps the most frequent buckets, takes each bucket's mean ARGB as
 * its palette colour, and maps every pixel to the palette entry at the least squared ARGB
 * distance. The instance holds only the two clamped settings, so one quantizer can serve any
 * number of calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace C1.D2H.Gui.Themes.ToolbarGraphics
{
	/// <summary>
	/// Reduces an image to a palette of at most maxColors colours (an 8-bit indexed bitmap, as GIF needs):
	/// colours are grouped by their top maxColorBits bits per channel, the most used groups form the palette
	/// (their mean colour), every pixel takes the nearest palette entry.
	/// </summary>
	internal class OctreeQuantizer
	{
		private readonly int _maxColors;
		private readonly int _shift;

		public OctreeQuantizer(int maxColors, int maxColorBits)
		{
			// Clamping keeps every palette index within a byte: maxColors 0 becomes 1 and 300
			// becomes 256, and maxColorBits 5 gives a shift of 3, keeping the top 5 bits of each
			// channel.
			_maxColors = Math.Max(1, Math.Min(256, maxColors));
			_shift = 8 - Math.Max(1, Math.Min(8, maxColorBits));
		}

		public Bitmap Quantize(Image source)
		{
			int width = source.Width, height = source.Height;
			// Redrawing into 32bpp ARGB gives one known pixel layout whatever the source format
			// is, so the raw copy below can read each pixel as an int.
			Bitmap copy = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(copy))
				g.DrawImage(source, new Rectangle(0, 0, width, height), 0, 0, width, height, GraphicsUnit.Pixel);
			int[] pixels = new int[width * height];
			BitmapData data = copy.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			for (int y = 0; y < height; y++)
				Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), pixels, y * width, width);
			copy.UnlockBits(data);
			copy.Dispose();

			// Groups of similar colours with their use count and channel sums.
			Dictionary<int, long[]> groups = new Dictionary<int, long[]>();
			foreach (int argb in pixels)
			{
				int key = GroupKey(argb);
				long[] g;
				if (!groups.TryGetValue(key, out g))
					groups[key] = g = new long[5];
				g[0]++;
				g[1] += (argb >> 24) & 0xFF;
				g[2] += (argb >> 16) & 0xFF;
				g[3] += (argb >> 8) & 0xFF;
				g[4] += argb & 0xFF;
			}
			List<long[]> used = new List<long[]>(groups.Values);
			// Sorting by descending count means the RemoveRange below drops the rarest buckets;
			// buckets with equal counts keep no defined order.
			used.Sort((a, b) => b[0].CompareTo(a[0]));
			if (used.Count > _maxColors)
				used.RemoveRange(_maxColors, used.Count - _maxColors);
			Color[] palette = new Color[used.Count];
			for (int i = 0; i < used.Count; i++)
			{
				long n = used[i][0];
				// Channel means are truncated: two pixels with R values 10 and 13 give R 11.
				palette[i] = Color.FromArgb((int)(used[i][1] / n), (int)(used[i][2] / n), (int)(used[i][3] / n), (int)(used[i][4] / n));
			}

			Bitmap result = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
			ColorPalette pal = result.Palette;
			for (int i = 0; i < pal.Entries.Length; i++)
				pal.Entries[i] = i < palette.Length ? palette[i] : Color.FromArgb(0, 0, 0, 0);
			result.Palette = pal;

			// Caches the chosen index for each distinct ARGB value, so a repeated colour skips the
			// linear palette search.
			Dictionary<int, byte> nearest = new Dictionary<int, byte>();
			byte[] indexes = new byte[width];
			BitmapData target = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					int argb = pixels[y * width + x];
					byte index;
					if (!nearest.TryGetValue(argb, out index))
						nearest[argb] = index = Nearest(palette, Color.FromArgb(argb));
					indexes[x] = index;
				}
				// One row buffer is reused for every row, and only width bytes are written, so any
				// padding up to Stride is left as it is.
				Marshal.Copy(indexes, 0, new IntPtr(target.Scan0.ToInt64() + (long)y * target.Stride), width);
			}
			result.UnlockBits(target);
			return result;
		}

		private int GroupKey(int argb)
		{
			int a = ((argb >> 24) & 0xFF) >> _shift, r = ((argb >> 16) & 0xFF) >> _shift;
			int g = ((argb >> 8) & 0xFF) >> _shift, b = (argb & 0xFF) >> _shift;
			// Example with shift 4: colour 0xFF123456 gives a 15, r 1, g 3, b 5, so its key is
			// 0x0F010305.
			return (((a << 8 | r) << 8 | g) << 8) | b;
		}

		private static byte Nearest(Color[] palette, Color c)
		{
			int best = 0;
			long bestDistance = long.MaxValue;
			for (int i = 0; i < palette.Length; i++)
			{
				long da = palette[i].A - c.A, dr = palette[i].R - c.R, dg = palette[i].G - c.G, db = palette[i].B - c.B;
				long d = da * da + dr * dr + dg * dg + db * db;
				// Strict less-than means a tie goes to the lower index, which is the more frequent
				// bucket.
				if (d < bestDistance)
				{
					bestDistance = d;
					best = i;
				}
			}
			return (byte)best;
		}
	}
}
