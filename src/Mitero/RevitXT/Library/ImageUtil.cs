/*
 * Decodes every embedded resource of the executing assembly as a PNG once, in the static
 * constructor, and keeps the first frame of each under its full resource name. Callers reach them
 * only through ImagesSource.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Mitero.RevitXT.Library
{
    public class ImageUtil
    {
        #region Properties

        private static readonly Dictionary<string, ImageSource> _imagesSources;
        private static readonly Assembly _assembly;

        #endregion Properties

        #region Constructor

        static ImageUtil()
        {
            // Resources come from the assembly that contains this class.
            _assembly = Assembly.GetExecutingAssembly();
            // Capacity is presized to the resource count, since every resource is added.
            _imagesSources = new Dictionary<string, ImageSource>(_assembly.GetManifestResourceNames().Length);
            InitResources();
        }

        #endregion Constructor

        #region Methods

        public static ImageSource ImagesSource(string imageFullName)
        {
            // An unknown name returns null rather than throwing.
            if (_imagesSources.ContainsKey(imageFullName) == false)
                return null;
            return _imagesSources[imageFullName];
        }

        private static void InitResources()
        {
            foreach (var imagePath in _assembly.GetManifestResourceNames())
            {
                // A resource whose stream cannot be opened is stored as null under its name.
                _imagesSources.Add(imagePath, GetImageStream(imagePath));
            }
        }

        private static ImageSource GetImageStream(string imageFullPath)
        {
            var manifestResourceStream = _assembly.GetManifestResourceStream(imageFullPath);
            if (manifestResourceStream != null)
            {
                var bitmapDecoder = new PngBitmapDecoder(manifestResourceStream, BitmapCreateOptions.PreservePixelFormat,
                    BitmapCacheOption.Default);
                // Only the first decoded frame is kept.
                return bitmapDecoder.Frames[0];
            }

            return null;
        }

        #endregion Methods
    }
}
