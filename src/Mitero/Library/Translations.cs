/*
 * Keeps interface text translations in an XML file in the application data folder and holds it in
 * memory after one load. TranslationFile resolves the path and creates an empty doc file when none
 * exists, and the constructor loads that file. GetTranslation looks up entries by id and adds any
 * that are missing, while SetTranslation changes text only in memory until SaveFile writes it out.
 * When no path is available, nothing is loaded and every call falls back.
 */
using System;
using System.IO;
using Mitero.Library.Utilities;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Mitero.Library.Extensions;

namespace Mitero.Library
{
    public class Translations
    {
        private XDocument _trans;

        public static String TranslationFile()
        {
            // The folder is joined by plain concatenation, so it must end with a path separator.
            string strTranslationXml = Mitero.RevitXT.Library.Application.ApplicationDataFolder + "translations.xml";

            // An empty path tells the caller not to use a file at all.
            if (FileUtility.IsDirectoryReadOnly(strTranslationXml) && FileUtility.IsFileReadOnly(strTranslationXml))
            {
                return (string.Empty);
            }

            if (!File.Exists(strTranslationXml))
            {
                XmlDocument xDoc = new XmlDocument();
                XmlDeclaration xDecl = xDoc.CreateXmlDeclaration("1.0", null, null);
                xDoc.AppendChild(xDecl);
                XmlElement xRootNode = xDoc.CreateElement("doc");
                xDoc.AppendChild(xRootNode);
                xDoc.Save(strTranslationXml);
            }

            return strTranslationXml;
        }

        public Translations()
        {
            var strTranslationXml = TranslationFile();

            // When the path is empty, _trans stays null, and every method then returns input
            // unchanged or does nothing.
            if (!strTranslationXml.IsEmpty())
            {
                this._trans = XDocument.Load(strTranslationXml);
            }
        }

        public String GetTranslation(String input)
        {

            if (_trans != null)
            {
                // Ids are matched by exact, case-sensitive string equality, and when duplicates
                // exist the first in document order wins.
                var x = _trans.Descendants("translation")
                    .Where(t => t.Attribute("id").Value.Equals(input))
                    .Select(t => t.Value);

                if (x.Count() == 0)
                {
                    // A missing entry is filled from Locale._T, appended under the first doc
                    // element and saved at once, so each new id reaches the file on its first
                    // request; a read-only file keeps it in memory only.
                    var s = Locale._T(input);
                    XElement xe = new XElement("translation", new XAttribute("id", input), s);
                    _trans.Descendants("doc")
                        .Select(t => t).FirstOrDefault().Add(xe);

                    var file = TranslationFile();
                    if (!FileUtility.IsFileReadOnly(file))
                    {
                        _trans.Save(file);
                    }
                    return s;
                }
                else
                {
                    return x.FirstOrDefault().ToString();
                }
            }

            return input;
        }

        public void SetTranslation(String id, String newString)
        {
            if (_trans != null)
            {
                var nd = _trans.Descendants("translation")
                    .Where(t => t.Attribute("id").Value.Equals(id));

                // Only existing entries change and an unknown id is ignored; nothing is written
                // until SaveFile is called.
                if (nd.Count() != 0)
                {
                    nd.FirstOrDefault().SetValue(newString);
                }
            }
        }

        public void SaveFile()
        {
            if (_trans != null)
            {
                _trans.Save(TranslationFile());
            }
        }
    }
}
