/*
 * Wraps a material legend entry as a list view row labelled by its description, and reads the
 * preview picture stored in a model file.
 */
using System.Drawing;
using System.Windows.Forms;
using Mitero.Library.StructuredStorage;
using Mitero.RevitXT.Library.Data;

namespace Mitero.RevitXT.Library.Components
{
    internal class MaterialListViewItem : ListViewItem
    {
        public int SortIndex { get; set; }
        public MaterialLegendData Data { get; set; }
        public bool SurfacePattern { get; set; }

        public MaterialListViewItem(MaterialLegendData md)
        {
            Data = md;
            SortIndex = 0;
            Text = Data.DescriptionProperty;
        }

        public override string ToString()
        {
            return Data.DescriptionProperty;
        }
    }

    public class RevitPreviewLoader
    {
        /// <summary>
        /// Returns false with bmp null when the file's storage cannot be opened; otherwise returns
        /// true with the file's thumbnail image.
        /// </summary>
        public static bool LoadPreview(string fileName, out Image bmp)
        {
            Storage storage = new Storage(fileName);
            bmp = null;
            if (!storage.IsInitialized)
                return false;
            bmp = storage.ThumbnailImage.GetPreviewAsImage();

            return true;
        }
    }
}
