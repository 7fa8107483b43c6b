/*
 * File and folder helpers shared by the tools.
 */
using System.IO;

namespace Mitero.Library.Utilities
{
    public static class FileUtility
    {
        public static string EnsureBackslashAtEnd(string path)
        {
            return path.EndsWith("\\") ? path : path + "\\";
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
    }
}
