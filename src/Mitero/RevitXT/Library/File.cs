/*
 * Locates files on disk for the add-in with a backup-name test, an upward search from a start
 * folder to the drive root, and a recursive search below a folder. The upward search calls
 * FindFirstFileOrDirectory once per folder level. It climbs through the Directory of each miss
 * until a file exists or no parent remains.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.Library
{
    /// <summary>
    /// Path-related methods and Fuctions
    /// </summary>
    public class File
    {
        /// <summary>
        /// Checks whether or not a file name is a Revit Backup file
        /// </summary>
        /// <param name="fileName">The file name string</param>
        /// <returns>Whether or not the File name is a Revit Backup file</returns>
        public static bool IsBackupFile(string fileName)
        {
            // Matches a dot, four digits and .rfa anywhere in the name, case-sensitively; e.g.
            // Door.0003.rfa matches, while Door.rfa and Door.0003.RFA do not.
            return (Regex.IsMatch(fileName, @"\.\d\d\d\d\.rfa"));
        }

        /// <summary>
        /// Finds the first match starting from the startupPath to the root directory of the system
        /// </summary>
        /// <param name="startupPath">Path to start the search from</param>
        /// <param name="fileName">File name to find. Wildcard and regex are allowed.</param>
        public static FileInfo FindApplicationFile(string startupPath, string fileName)
        {
            // A miss yields a FileInfo for the folder path with a trailing backslash, which does
            // not exist as a file. Its Directory is that folder, so Parent is the next level up;
            // e.g. C:\a\b, then C:\a, then C:\, after which Parent is null and null is returned.
            FileInfo fi = FindFirstFileOrDirectory(startupPath, fileName);
            while (!fi.Exists)
            {
                if (null != fi.Directory && null != fi.Directory.Parent)
                    fi = FindFirstFileOrDirectory(fi.Directory.Parent.FullName, fileName);
                else
                    return null;
            }
            return fi;
        }

        /// <summary>
        /// Finds the first match of a file name in the sub-folders
        /// </summary>
        /// <param name="dirPath">Root folder</param>
        /// <param name="fileName">File name to find. Wildcards and Regex are accepted</param>
        /// <returns>FileInfo  of the file being searched</returns>
        public static FileInfo FindInSubfolders(string dirPath, string fileName)
        {
             FileInfo fDest = null;
            // Searches the folder and all subfolders with Directory.GetFiles wildcard rules. The
            // first returned path is used, and null is returned when nothing matches.
            string[] results = Directory.GetFiles(dirPath, fileName, SearchOption.AllDirectories);
            if (null != results && results.Count() > 0)
                fDest = new FileInfo(results[0]);
            return fDest;
        }

        private static FileInfo FindFirstFileOrDirectory(string startupPath, string fileName)
        {
            // Searches only the top level of startupPath; a match returns the first path found.
            string[] results = Directory.GetFiles(startupPath, fileName);
            if (null != results && results.Count() >= 1)
                return new FileInfo(results.First());
            return new FileInfo(startupPath.EnsureEndsWithBackslash());
        }
    }
}
