/*
 * Holds the add-in's shared constants and its licence check. License asks the lazily created
 * Licenca instance for the module's status and accepts a running demo. Otherwise it points the
 * instance at the server and settings path and tries activation, falling back to demo status if
 * that fails. Path helpers build the per-user data folder from the user folder, company folder,
 * product name and version, and GetResourceFileName maps bracketed placeholders onto those folders
 * or the assembly. Product-name helpers format licence messages and transaction labels.
 */
using System;
using System.Windows;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT
{
    internal class Msg
    {
        #region Common
        internal const string DEMO_KEY = "YOUR_DEMO_KEY";
        internal const string VALIDATION_KEY = "YOUR_VALIDATION_KEY";

        /// <summary>
        /// Guards the lazy creation in LicLib so that concurrent first reads share a single Licenca
        /// instance.
        /// </summary>
        private static readonly object padlock = new object();

        internal const string DEMO_KEY_REVIT_15 = "YOUR_DEMO_KEY_REVIT_15";

        internal const int appV = 2025;

        internal const int REVIT_MODULE_ID = 2;

        // The product's base module; 135 (BIMiTS-S) picks another family library folder.
        internal const int BaseModuleID = REVIT_MODULE_ID;

        internal const string COMPANY_FOLDER = "MiteroLabs";
        internal static bool AllowNetworkLicense { get; set; }

        private const string APPLICATION_NAME = "Mitero Toolkit for Revit";

        public static Mitero.Licensing.Licenca _licLib;

        public static Mitero.Licensing.Licenca LicLib
        {
            get
            {
                lock (padlock)
                {
                    // Created on the first read; later reads reuse it, so the Url and Path set in
                    // License carry over between calls.
                    if (_licLib == null)
                    {
                        _licLib = new Mitero.Licensing.Licenca();
                    }
                    return _licLib;
                }
            }
        }

        internal const int TOAST_LENGTH = 2000;
        internal const int TOAST_LENGTH_2 = 5000;

        public static System.Windows.Forms.Timer _t = null;

        internal const string MSG_30_DAYS_LEFT = "Your license will expire in {0} days. Please contact your reseller to prolong the license.";
        internal const string MSG_EXPIRED = "Your license has expired. Please contact your reseller, you have {0} days to prolong it.";
        internal const string MSG_FILE_READ_ONLY = "File is read only, please choose different file.";

        internal const string VIEWPORTS_FRENCH = "Fenêtres de présentations";
        internal const string REVIT_VERSION_FRENCH = "French";

        internal const double EPS = 1.0 * 0.0000000001;
        internal const double TEXT_SCALE_FACTOR = 0.19;

        internal const string SERVER_URL = @"https://licensing.example/Service.asmx";
        internal const string SETTINGS_PATH = @"%AppDomainAppPath%App_Data\Settings_tools.xml";

        internal static bool License
        {
            get
            {
                int _Days2Expire;
                bool _isExpired;

                // Status is checked first; a false result leads to the demo check below before any
                // activation is attempted.
                bool _status = LicLib.Status(VALIDATION_KEY, DEMO_KEY_REVIT_15, REVIT_MODULE_ID);

                if (!_status)
                {
                    // A valid demo returns true at once; the days-left and expired outputs are not
                    // used here.
                    if (LicLib.CheckDemo(VALIDATION_KEY, DEMO_KEY_REVIT_15, out _Days2Expire, out _isExpired))
                    {
                        return true;
                    }
                }

                // Activation runs when the status failed and no demo was accepted, or when the
                // current licence is a demo, so it is also tried on each read while a demo licence
                // is active.
                if (!_status || LicLib.IsDemoLicense)
                {

                    // Url and Path are assigned before TryActivateLic, which receives the licence
                    // file.
                    var licenseFile = Library.Application.LicenseFile(); LicLib.Url = SERVER_URL; LicLib.Path = SETTINGS_PATH;

                    _status = LicLib.TryActivateLic(licenseFile, VALIDATION_KEY, DEMO_KEY_REVIT_15, REVIT_MODULE_ID);
                    if (!_status)
                    {
                        // If activation fails, the result falls back to whether a demo licence is
                        // in effect.
                        _status = LicLib.IsDemoLicense;
                    }
                }

                return _status;
            }
        }

        internal static string NoLicenseMsg()
        {
            // The template goes through Locale._T before the product name is inserted, so a
            // translation must keep the {0} slot.
            return string.Format(Mitero.Library.Locale._T("No license for {0}. Please contact your dealer."), ProductName);
        }

        internal static string NotWorkingInFamilyDocument()
        {
            return Mitero.Library.Locale._T("This command does not work in a family document.");
        }



        #endregion Common

        #region Environment Info

        internal static int ApplicationVersion
        {
            get { return appV; }
        }

        /// <summary>
        /// Reads the version of the executing assembly, so it reflects the built add-in rather than
        /// appV.
        /// </summary>
        internal static Version InstalledVersion { get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version; } }

        #endregion Environment Info

        #region Common

        public static string ProductName
        {
            get { return APPLICATION_NAME; }
        }


        public static string GetContentPath()
        {
            return DefaultDataFolder().ConcatWith("Content\\");
        }

        public static string DefaultDataFolder()
        {
            // No separator is added before COMPANY_FOLDER, so CurrentUserFolder must end with one;
            // the result ends in MiteroLabs\Mitero Toolkit for Revit\2025\.
            return Library.Application.CurrentUserFolder + COMPANY_FOLDER + "\\" + APPLICATION_NAME + "\\" + ApplicationVersion + "\\";
        }

        public static string AssemblyFolder()
        {
            return Library.Application.ApplicationPath;
        }

        public static string AssemblyPath()
        {
            return Library.Application.ApplicationFullName;
        }


        public static string GetResourceFileName(string rootFolder, string resource)
        {
            // Checks run in order: [program_data] and [program_files] as prefixes, [assembly_path]
            // as the whole string, then an existing file path, then rootFolder. For example,
            // [program_data]Content\a.xml becomes DefaultDataFolder() followed by Content\a.xml. A
            // null resource throws here.
            if (resource.StartsWith("[program_data]"))
            {
                return resource.ReplaceWith(@"\[program_data\]", DefaultDataFolder());
            }

            if (resource.StartsWith("[program_files]"))
            {
                return resource.ReplaceWith(@"\[program_files\]", AssemblyFolder());
            }

            if (resource.IsEqualTo("[assembly_path]"))
            {
                return AssemblyPath();
            }

            if (System.IO.File.Exists(resource))
            {
                return resource;
            }

            // A name that is neither a placeholder nor an existing file is joined to rootFolder,
            // whether or not that file exists.
            return rootFolder.ConcatWith(resource);
        }

        internal static string GetTranssactionName(string transactionName)
        {
            // For example, "Place Tags" becomes "Mitero Toolkit for Revit: Place Tags".
            return string.Format("{0}: {1}", ProductName, transactionName);
        }

        #endregion Common
    }
}
