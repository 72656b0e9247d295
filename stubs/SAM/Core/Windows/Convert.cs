// Stand-in for SAM.Core.Windows.Convert (SAM, which no registry serves).
using System.Drawing;
using System.Windows.Media.Imaging;

namespace SAM.Core.Windows
{
    public static partial class Convert
    {
        /// <summary>
        /// The bitmap drawn at the given size, as WPF image source.
        /// </summary>
        public static BitmapSource ToBitmapSource(this Bitmap bitmap, int width, int height)
        {
            if (bitmap == null)
            {
                return null;
            }

            using (Bitmap bitmap_Resized = new Bitmap(bitmap, width, height))
            {
                int[] pixels = new int[width * height];
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        pixels[y * width + x] = bitmap_Resized.GetPixel(x, y).ToArgb();
                    }
                }

                return new BitmapSource(width, height, pixels);
            }
        }
    }
}
