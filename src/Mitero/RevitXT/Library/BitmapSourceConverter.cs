/*
 * Turns a GDI+ bitmap into a WPF image for the ribbon's tooltips.
 */
using System.Drawing;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Mitero.RevitXT.Library
{
    public static class BitmapSourceConverter
    {
        /// <summary>
        /// Encodes the bitmap as PNG into memory and lets BitmapImage decode it from that stream.
        /// </summary>
        public static ImageSource ConvertFromImage(Bitmap image)
        {
            var stream = new MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            // Rewinds the stream after Save, which left it at the end, so decoding starts from the
            // first byte.
            stream.Position = 0;
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.StreamSource = stream;
            bitmap.EndInit();
            return bitmap;
        }
    }
}
