/*
 * Makes a grayed, lightened copy of a bitmap, giving it a disabled look, and writes only to the
 * copy, which keeps the source in its Tag.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using Jaltevio.System;
using Jaltevio.System.Collections;
using System.Windows.Forms;

namespace Jaltevio.Windows
{
  public class Helper
  {
    public static unsafe Bitmap Disable(Bitmap bitmap)
    {
      Bitmap clone = (Bitmap)bitmap.Clone();

      // lock bitmap
      BitmapData data = clone.LockBits(new Rectangle(0, 0, clone.Width, clone.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

      // values needed for looping through bitmap
      int pixelsSkip = data.Stride;
      IntPtr scan0 = data.Scan0;
      byte* pixel = (byte*)(void*)scan0;
      // Stride minus one row's pixel bytes; adding it after a row moves the pointer to the next
      // row's first pixel.
      int heightSkip = pixelsSkip - (clone.Width * 4);
      int widthSkip = clone.Width * 4;

      byte red, green, blue, alpha;

      // loop through all the pixels
      for (int y = 0; y < clone.Height; y++)
      {
        for (int x = 0; x < clone.Width; x++)
        {
          red = *(pixel + 0);
          green = *(pixel + 1);
          blue = *(pixel + 2);
          alpha = *(pixel + 3);

          // Fully transparent pixels are skipped, and alpha is never changed.
          if (alpha != 0)
          {
            // get gray
            float gray = (float)(0.299 * blue + 0.587 * green + 0.114 * red);

            // Maps gray 0..255 onto 140..255: gray 0 gives 140, gray 255 gives 140 + 115 = 255.
            pixel[0] = pixel[1] = pixel[2] = (byte)(140 + ((gray * 115) / 255));
          }

          pixel = pixel + 4;
        }
        pixel = pixel + heightSkip;
      }

      // unlock bitmap
      clone.UnlockBits(data);

      clone.Tag = bitmap;

      return clone;
    }

  }
}
