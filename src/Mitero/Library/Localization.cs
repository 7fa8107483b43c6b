/*
 * The translation store behind Locale, read from lang.xml:
 *   <languages default="English">
 *     <text id="Save"><French>Enregistrer</French><German>Speichern</German></text>
 *   </languages>
 * Each text element holds one child per language; a key with no text in the active language, or
 * a missing file, gives the key back unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Mitero.Library
{
    public class Localization
    {
        private readonly Dictionary<string, Dictionary<string, string>> _texts = new Dictionary<string, Dictionary<string, string>>();
        private string _defaultLanguage;
        private string _locale;

        public Localization(string xmlPath)
        {
            if (!File.Exists(xmlPath))
            {
                return;
            }

            var root = XDocument.Load(xmlPath).Root;
            _defaultLanguage = (string)root.Attribute("default");
            _locale = _defaultLanguage;
            foreach (var text in root.Elements("text"))
            {
                _texts[(string)text.Attribute("id")] = text.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            }
        }

        public string _T(string s)
        {
            Dictionary<string, string> byLanguage;
            string value;
            if (s != null && _locale != null && _texts.TryGetValue(s, out byLanguage) && byLanguage.TryGetValue(_locale, out value))
            {
                return value;
            }
            return s;
        }

        public List<string> GetLanguages()
        {
            return _texts.Values.SelectMany(t => t.Keys).Distinct().OrderBy(l => l).ToList();
        }

        public void SetLocale(string language)
        {
            _locale = language;
        }

        public void SetDefaultLanguage(string language)
        {
            _defaultLanguage = language;
        }
    }
}
