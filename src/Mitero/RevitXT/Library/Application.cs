/*
 * The add-in's environment: where its assembly lies, the per-user and shared data folders, the
 * licence file, and the group names of its shared parameters. Every folder ends with a separator,
 * so callers append file names to it directly.
 */
using System;
using System.IO;

namespace Mitero.RevitXT.Library
{
    internal static class Application
    {
        internal const string MiteroParameterGroup = "Mitero";
        internal const string NorvovelParameterGroup = "Norvovel";

        internal static string ApplicationFullName
        {
            get { return typeof(Application).Assembly.Location; }
        }

        internal static string ApplicationPath
        {
            get { return Path.GetDirectoryName(ApplicationFullName) + Path.DirectorySeparatorChar; }
        }

        internal static string CurrentUserFolder
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// The shared data folder (lang.xml, translations.xml, marker families); created on first use.
        /// </summary>
        internal static string ApplicationDataFolder
        {
            get
            {
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Msg.COMPANY_FOLDER, Msg.ProductName) + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>
        /// Revit's family library folder.
        /// </summary>
        internal static string DefaultFamilyPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Autodesk", "RVT " + Msg.appV, "Libraries") + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// The folder of the support families (Generic Annotations\...): the shared data folder.
        /// </summary>
        internal static string SupportPath
        {
            get { return ApplicationDataFolder; }
        }

        internal static string LicenseFile()
        {
            return Msg.DefaultDataFolder() + "license.lic";
        }

        /// <summary>
        /// The translations file (lang.xml) in the shared data folder.
        /// </summary>
        internal static string LanguageFile()
        {
            return ApplicationDataFolder + "lang.xml";
        }

        internal static string SettingsFile()
        {
            return Msg.DefaultDataFolder() + "settings.json";
        }
    }
}
