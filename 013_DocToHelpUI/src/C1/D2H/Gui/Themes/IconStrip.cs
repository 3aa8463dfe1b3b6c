using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace C1.D2H.Gui.Themes
{
  internal class IconStrip
  {
    /// <summary>
    /// Nine 16x16 slots give a 144x16 strip; an Item value is its slot index, so Normal fills the
    /// last slot.
    /// </summary>
    private const int Count = 9;
    private const int ItemWidth = 16;
    private const int ItemHeight = 16;

    public enum Item
    {
      Closed = 0,
      Open = 1,
      Normal = 8
    }

    private Bitmap _bitmap;
    private Graphics _graphics;

    public IconStrip()
    {
      _bitmap = new Bitmap(Count * ItemWidth, ItemHeight);
      _graphics = Graphics.FromImage(_bitmap);
      _graphics.Clear(Color.White);
    }

    public void Save(string fileName)
    {
      _bitmap.Save(fileName, ImageFormat.Bmp);
    }

    public void Add(Item item, string fileName)
    {
      Image image = Image.FromFile(fileName);

      // Calculate the scaling factor since icons should be 16x16, but
      // their original size might be different.
      float fScaleX = (float)ItemWidth / (float)image.Width;
      float fScaleY = (float)ItemHeight / (float)image.Height;
      float fScale = (fScaleX < fScaleY) ? fScaleX : fScaleY;
      // Icons are only ever shrunk, never enlarged; a 32x24 image scales by 0.5 to 16x12.
      fScale = (fScale < 1.0f) ? fScale : 1.0f;

      // Determine the size of the scaled image.
      int iWidth = Convert.ToInt32(image.Width * fScale);
      int iHeight = Convert.ToInt32(image.Height * fScale);

      // Determine the position of the image in the 16x16 box. It
      // should be centered.
      int x = Convert.ToInt32(ItemWidth) * Convert.ToInt32(item) + (ItemWidth - iWidth) / 2;
      int y = (ItemHeight - iHeight) / 2;

      // Add the image to the big icon strip.
      _graphics.DrawImage(image, x, y, iWidth, iHeight);
      image.Dispose();
    }
  }
}
