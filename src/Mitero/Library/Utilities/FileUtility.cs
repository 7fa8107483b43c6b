/*
 * File and folder helpers shared by the tools.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Mitero.Library.Utilities
{
    public static partial class FileUtility
    {
        public static string EnsureBackslashAtEnd(string path)
        {
            return path.EndsWith("\\") ? path : path + "\\";
        }

        /// <summary>
        /// True for a folder with no files or folders in it.
        /// </summary>
        public static bool IsEmptyDirectory(string path)
        {
            return !Directory.EnumerateFileSystemEntries(path).Any();
        }

        /// <summary>
        /// The picture in the file, or null when there is no such file; the file is not kept open.
        /// </summary>
        public static System.Drawing.Image GetImageFromFile(string path)
        {
            if (!File.Exists(path))
                return null;
            using (var image = System.Drawing.Image.FromFile(path))
                return new System.Drawing.Bitmap(image);
        }

        /// <summary>
        /// True only for an existing folder marked read-only.
        /// </summary>
        public static bool IsDirectoryReadOnly(string path)
        {
            return Directory.Exists(path) && new DirectoryInfo(path).Attributes.HasFlag(FileAttributes.ReadOnly);
        }

        /// <summary>
        /// True only for an existing file marked read-only.
        /// </summary>
        public static bool IsFileReadOnly(string path)
        {
            return File.Exists(path) && new FileInfo(path).IsReadOnly;
        }
    
        /// <summary>
        /// Removes the file's lines that match the regular expression.
        /// </summary>
        public static void RemoveLine(string path, string pattern)
        {
            File.WriteAllLines(path, File.ReadAllLines(path).Where(l => !Regex.IsMatch(l, pattern)));
        }

        /// <summary>
        /// Puts newLine in place of each of the file's lines that match the regular expression.
        /// </summary>
        public static void ReplaceLine(string path, string pattern, string newLine)
        {
            File.WriteAllLines(path, File.ReadAllLines(path).Select(l => Regex.IsMatch(l, pattern) ? newLine : l));
        }
    }
}
