/*
 * File and folder helpers shared by the tools.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Mitero.Library.Utilities
{
    public static class FileUtility
    {
        public static string EnsureBackslashAtEnd(string path)
        {
            return path.EndsWith("\\") ? path : path + "\\";
        }

        /// <summary>
        /// True when the folder holds no file and no subfolder.
        /// </summary>
        public static bool IsEmptyDirectory(string path)
        {
            return !Directory.EnumerateFileSystemEntries(path).Any();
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
