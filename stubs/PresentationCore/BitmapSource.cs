// Stand-in for WPF's System.Windows.Media.Imaging.BitmapSource (PresentationCore), which Mono lacks.
// Holds 32-bit BGRA pixels, one int per pixel, row by row.
namespace System.Windows.Media.Imaging
{
    public class BitmapSource : ImageSource
    {
        private readonly int[] pixels;

        public BitmapSource(int pixelWidth, int pixelHeight, int[] pixels)
        {
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
            this.pixels = pixels;
        }

        public int PixelWidth { get; }

        public int PixelHeight { get; }

        public override double Width => PixelWidth;

        public override double Height => PixelHeight;

        /// <summary>
        /// Copies the pixels (one int per pixel) into the array, one row of stride bytes after another, from offset on.
        /// </summary>
        public void CopyPixels(Array pixels, int stride, int offset)
        {
            for (int y = 0; y < PixelHeight; y++)
            {
                Array.Copy(this.pixels, y * PixelWidth, pixels, offset + y * stride / 4, PixelWidth);
            }
        }
    }
}
