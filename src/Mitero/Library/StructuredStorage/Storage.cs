/*
 * Reads a Revit file's structured storage (an OLE compound file, through OpenMcdf) for its
 * thumbnail: the "RevitPreview4.0" stream holds a PNG after a header. Absent from the sources,
 * written from its caller RevitPreviewLoader.
 */
using System;
using System.Drawing;
using System.IO;
using OpenMcdf;

namespace Mitero.Library.StructuredStorage
{
    public class Storage
    {
        public Storage(string fileName)
        {
            try
            {
                using (var root = RootStorage.OpenRead(fileName))
                using (var stream = root.OpenStream("RevitPreview4.0"))
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    ThumbnailImage = new PreviewImage(memory.ToArray());
                    IsInitialized = true;
                }
            }
            catch (Exception)
            {
                // Not a compound file, or no preview in it.
                IsInitialized = false;
            }
        }

        public bool IsInitialized { get; private set; }

        public PreviewImage ThumbnailImage { get; private set; }
    }

    public class PreviewImage
    {
        private static readonly byte[] PngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        private readonly byte[] _data;

        public PreviewImage(byte[] data)
        {
            _data = data;
        }

        /// <summary>
        /// The PNG that follows the stream's header, or null when there is none.
        /// </summary>
        public Image GetPreviewAsImage()
        {
            for (int i = 0; i + PngSignature.Length <= _data.Length; i++)
            {
                int j = 0;
                while (j < PngSignature.Length && _data[i + j] == PngSignature[j])
                    j++;
                if (j == PngSignature.Length)
                {
                    using (var image = Image.FromStream(new MemoryStream(_data, i, _data.Length - i)))
                        return new Bitmap(image);
                }
            }
            return null;
        }
    }
}
