/*
 * Exposes one shared Localization object through static members. Init creates it from a given
 * file; otherwise the first translation request creates it from lang.xml in the shared
 * application-data folder. Creation happens only while no instance exists, so Init must run before
 * any _T call, or Init is ignored and the default file stays in use.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;

namespace Mitero.Library
{
    public class Locale : ResourceManager
    {
        //singleton
        static Localization _l;
        static string _activeLocale;
        private static string SHARED_PARAMETER_SUBFOLDER
        {
            get
            {
                return RevitXT.Library.Application.ApplicationDataFolder;
            }
        }

        /// <summary>
        /// Setting this only records the name; translations change only through SetLocale, which
        /// also updates this field.
        /// </summary>
        public static string ActiveLocale
        {
            get
            {
                return _activeLocale;
            }
            set
            {
                _activeLocale = value;
            }
        }

        /// <summary>
        /// Returns null until the instance has been created by Init or by a first _T call.
        /// </summary>
        public static List<string> GetLanguages()
        {
            if (_l != null)
            {
                return _l.GetLanguages();
            }

            return null;

        }

        public static Localization Instance
        {
            get
            {
                return _l;
            }
        }

        public static void Init(string filePath)
        {
            if (_l == null)
            {
                _l = new Localization(filePath);
            }
        }

        /// <summary>
        /// Returns def whenever the translation equals the key ignoring case; for example, a result
        /// of save for the key Save also yields def.
        /// </summary>
        public static string _T(string s, string def)
        {
            string val = _T(s);
            if (string.Compare(val, s, true) == 0)
            {
                return def;
            }
            else
            {
                return val;
            }
        }

        public static string _T(string s)
        {
            if (_l == null)
            {
                // lang.xml lies in the shared application-data folder.
                _l = new Localization(SHARED_PARAMETER_SUBFOLDER + "lang.xml");
                if (_l == null)
                {
                    return s;
                }
            }

            return _l._T(s);
        }

        /// <summary>
        /// While no instance exists this does nothing, and ActiveLocale stays unchanged.
        /// </summary>
        public static void SetLocale(string output_lang)
        {
            if (_l != null)
            {
                _l.SetLocale(output_lang);
                _activeLocale = output_lang;
            }
        }

        public static void SetDefaultLanguage(string language)
        {
            if (_l != null)
            {
                _l.SetDefaultLanguage(language);
                Locale.SetLocale(language); // this will also set the active locale
            }
        }
    }

    /// <summary>
    /// Looks up the display name on every read instead of storing it, so property views show the
    /// language that is active at that moment.
    /// </summary>
    internal class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly string resourceName;

        public LocalizedDisplayNameAttribute(string resourceName)
            : base()
        {
            this.resourceName = resourceName;
        }

        public override string DisplayName
        {
            get { return Locale._T(this.resourceName); }
        }
    }
}
