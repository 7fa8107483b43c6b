/*
 * Keeps named settings in an XML file of entry elements, each identified by a name attribute and
 * optionally a saved attribute, with one child element per setting whose inner text holds the
 * value. The constructor resolves the file path and opens it through XmlModule. Every typed getter
 * and setter converts its value to text and goes through the four-argument GetSetting or
 * SetSetting. Reads have side effects: a missing entry or setting is created with the supplied
 * default and the file is saved, so the first read of any key writes it. Every change is written
 * to disk at once.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Xml;

namespace Mitero.Library
{
    /// <summary>
    /// Configuration manager is a lightweight XML-based configuration settings manager. 
    /// 
    /// It utilizes grouping of configuration parameters in a collection labeled "entry". 
    /// As an elegant way to organize config. parameters and system settings. 
    /// 
    /// <example>
    /// How to save data to and load data from configuration files:<br />
    /// Namespace using: Mitero.Library;
    /// <code>
    /// Mitero.Library.ConfigManager cm = new Mitero.Library.ConfigManager(fileName);<br/>
    /// string entry = "MainWindow";<br/>
    /// string dataSize = "DataSize";<br/>
    /// string bgcolor = "BackgroundColor";<br/>
    /// cm.SetSetting(entry, dataSize, "10");<br/>
    /// cm.SetSetting(entry, bgcolor, "255,255,0");<br/>
    /// string v1 = cm.GetSetting(entry, dataSize, "11");<br/>
    /// string v2 = cm.GetSetting(entry, bgcolor, "255,255,255");<br/>
    /// </code>
    /// </example>
    /// 
    /// </summary>
    public class ConfigManager
    {
        /// <summary>
        /// The single document that every lookup, insert and save in this class goes through; it is
        /// created once in the constructor.
        /// </summary>
        private XmlModule xml; //xml module
        /// <summary>
        /// These three labels fix the file layout of entry elements with name and optional saved
        /// attributes; renaming any of them means existing entries are no longer found, and fresh
        /// ones are created with defaults.
        /// </summary>
        private const string NODE = "entry";  // native node label
        private const string ID = "name";    // native id label
        private const string SAVED = "saved"; // native saved name label

        public ConfigManager(string fname)
        {
            string fullName;
            try
            {
                // A bare file name has an empty directory part, so it is resolved next to the
                // running assembly; for example cfg.xml becomes the assembly folder plus \cfg.xml.
                if (Path.GetDirectoryName(fname) == string.Empty)
                {
                    fullName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + fname;
                }
                else
                {
                    fullName = fname; // use provided full path name
                }
            }
            catch
            {
                // The message is translated before the placeholders are replaced, so the language
                // file only needs the template with its ##FNAME## and ##NEWLINE## tokens; after
                // the error the raw name is still used as the path.
                String msg_ = "Can not load configuration file: ##FNAME##. ##NEWLINE##";
                msg_ += "Please contact product support.";
                msg_ = Locale._T(msg_);
                msg_ = msg_.Replace("##FNAME##", fname);
                msg_ = msg_.Replace("##NEWLINE##", Environment.NewLine);
                Messages.ShowError(Locale._T("Critical Error"), msg_, null);
                fullName = fname; // use provided full path name
            }

            this.xml = new Mitero.Library.XmlModule(fullName, false);
        }

        /// <summary>
        /// Writes one value: it finds the entry, overwrites the first child whose element name
        /// equals setting, and saves. A missing entry or child is created through NewEntry or
        /// NewSetting, which also save. Unlike GetSetting there is no fallback to the name-only
        /// lookup, so after a read has fallen back, a write with the same saved name creates a
        /// separate entry carrying that saved attribute.
        /// </summary>
        public void SetSetting(string entry, string savedName, string setting, string val)
        {
            XmlNode node = null;

            // An empty saved name matches on the name attribute alone; with a saved name both
            // attributes are passed, so entries that share a name are told apart.
            if (savedName != "")  // search 2-keys
            {
                Hashtable ht = new Hashtable();
                ht[SAVED] = savedName;
                ht[ID] = entry;
                node = xml.GetNodeByAtribs(NODE, ht);
            }
            else    // search 1-key - backward compatibility
            {
                node = xml.GetNodeByAtrib(NODE, ID, entry);
            }

            if (node == null)
            {
                this.NewEntry(entry, savedName, setting, val);
                return;
            }

            XmlNodeList nodeList = node.ChildNodes;
            int n;
            // Matching is by element name and stops at the first hit, so if a setting element is
            // duplicated, only the first copy is changed.
            for (n = 0; n < nodeList.Count; n++)
            {
                if (nodeList.Item(n).Name == setting)
                {
                    nodeList.Item(n).InnerText = val;
                    xml.Save();
                    return;
                }

            }
            this.NewSetting(node, setting, val);
        }


        /// <summary>
        /// Reads one value as text. With a saved name it first tries the name-plus-saved entry,
        /// then falls back to an entry matched by name alone. If no entry is found, a new one is
        /// written with the default. If the entry lacks the setting, the default is added to that
        /// entry, which after a fallback is the name-only entry rather than a new named one.
        /// Example: GetSetting("MainWindow", "Alt", "DataSize", "11") on a file with only a plain
        /// MainWindow entry holding DataSize 10 returns "10".
        /// </summary>
        public string GetSetting(string entry, string savedName, string setting, string default_value)
        {
            XmlNode node = null;

            if (savedName != "")  // search 2-keys
            {
                Hashtable ht = new Hashtable();
                ht[SAVED] = savedName;
                ht[ID] = entry;
                node = xml.GetNodeByAtribs(NODE, ht);        // try with two attributes - fix functionality

                if (node == null)   // second chance - open for deprecation
                    node = xml.GetNodeByAtrib(NODE, ID, entry);
            }
            else    // search 1-key - backward compatibility
            {
                node = xml.GetNodeByAtrib(NODE, ID, entry);
            }

            // Both branches below store the default before returning it, so the first default
            // passed becomes the stored value for later reads that pass other defaults.
            if (node == null)
            {
                this.NewEntry(entry, savedName, setting, default_value);
                return default_value;
            }
            XmlNodeList nodeList = node.ChildNodes;
            int n;
            for (n = 0; n < nodeList.Count; n++)
            {
                if (nodeList.Item(n).Name == setting)
                {
                    return nodeList.Item(n).InnerText;
                }

            }
            this.NewSetting(node, setting, default_value);
            return default_value;
        }

        /// <summary>
        /// Lists the saved name of every entry with the given name; an entry without a saved
        /// attribute is listed as the translated word Default. Example: a plain MainWindow entry
        /// and one saved as Alt give Default and Alt.
        /// </summary>
        public ArrayList GetCustomEntiresForEntry(string entry)
        {
            ArrayList outList = new ArrayList();
            XmlNodeList nodeList = xml.GetNodeListByAtrib(NODE, ID, entry);
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode n = nodeList[i].Attributes.GetNamedItem(SAVED);
                if (n == null)
                    outList.Add(Locale._T("Default"));
                else
                    outList.Add(n.InnerText);
            }
            return outList;
        }

        /// <summary>
        /// Returns the name attribute of every child of the root, one item per element, so named
        /// variants repeat their name; each root child is expected to carry a name attribute.
        /// </summary>
        public ArrayList GetEntries()
        {
            ArrayList outList = new ArrayList();
            XmlNodeList nodeList = xml.GetRootNode().ChildNodes;
            for (int i = 0; i < nodeList.Count; i++)
            {
                outList.Add(nodeList.Item(i).Attributes[ID].Value);
            }
            return outList;
        }

        /// <summary>
        /// Adds the saved attribute only for a non-empty saved name, which matches the name-only
        /// lookups. The Save inside NewSetting writes the new entry and its first setting together,
        /// so no separate save is needed here.
        /// </summary>
        private void NewEntry(string entry, string savedName, string setting, string def_val)
        {
            XmlNode node = this.xml.CreateNode(NODE, "");
            xml.AddAttributeToNode(node, ID, entry);
            if (savedName != "")
                xml.AddAttributeToNode(node, SAVED, savedName);
            xml.InsertNode(node);
            this.NewSetting(node, setting, def_val);
        }

        /// <summary>
        /// The setting name becomes the child element's name, which is what the lookup loops
        /// compare against; the file is saved after every insertion.
        /// </summary>
        private void NewSetting(XmlNode node, string setting, string def_val)
        {
            XmlNode cnode = this.xml.CreateNode(setting, def_val);
            this.xml.InsertChildNodeToNode(node, cnode);
            this.xml.Save();
        }

        /// <summary>
        /// The shorthand overloads pass an empty saved name, so they read and write only through
        /// the name-only lookup.
        /// </summary>
        public void SetSetting(string entry, string setting, string val)
        {
            this.SetSetting(entry, "", setting, val);
        }

        public string GetSetting(string entry, string setting, string default_value)
        {
            return this.GetSetting(entry, "", setting, default_value);
        }

        /// <summary>
        /// Doubles are written and read with the invariant culture, so 2.5 is stored as 2.5 and
        /// never as 2,5 under a regional setting that uses a decimal comma.
        /// </summary>
        public void SetDouble(string entry, string setting, double def_val)
        {
            this.SetSetting(entry, "", setting, def_val.ToString(CultureInfo.InvariantCulture));
        }

        public void SetDouble(string entry, string savedName, string setting, double def_val)
        {
            this.SetSetting(entry, savedName, setting, def_val.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Booleans are stored as True or False. Reading uses Convert.ToBoolean, which accepts
        /// either case but throws FormatException on any other text.
        /// </summary>
        public void SetBool(string entry, string setting, bool def_val)
        {
            this.SetSetting(entry, setting, def_val.ToString(CultureInfo.InvariantCulture));
        }

        public void SetBool(string entry, string savedName, string setting, bool def_val)
        {
            this.SetSetting(entry, savedName, setting, def_val.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Colours are stored as the signed ARGB integer; opaque red, with bytes FF FF 00 00, is
        /// saved as -65536.
        /// </summary>
        public void SetColor(string entry, string setting, System.Drawing.Color def_val)
        {
            this.SetSetting(entry, setting, def_val.ToArgb().ToString());
        }

        public void SetColor(string entry, string savedName,string setting, System.Drawing.Color def_val)
        {
            this.SetSetting(entry, savedName, setting, def_val.ToArgb().ToString());
        }

        /// <summary>
        /// A stored value that is not an invariant-culture number makes Double.Parse throw, and
        /// nothing here catches it, so a hand-edited file can break the caller.
        /// </summary>
        public double GetDouble(string entry, string setting, double def_val)
        {
            return Double.Parse(this.GetSetting(entry, "",setting, def_val.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        }

        public double GetDouble(string entry, string savedName,string setting, double def_val)
        {
            return Double.Parse(this.GetSetting(entry, savedName,setting, def_val.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        }

        public bool GetBool(string entry, string setting, bool def_val)
        {
            return Convert.ToBoolean(this.GetSetting(entry, setting, def_val.ToString()));
        }

        public bool GetBool(string entry, string savedName, string setting, bool def_val)
        {
            return Convert.ToBoolean(this.GetSetting(entry, savedName, setting, def_val.ToString()));
        }

        /// <summary>
        /// Only the single-integer form parses, so text such as 255,255,0 written through
        /// SetSetting throws FormatException here. FromArgb also returns an unnamed colour, which
        /// does not compare equal to a named one such as Color.Red.
        /// </summary>
        public System.Drawing.Color GetColor(string entry, string setting, System.Drawing.Color def_val)
        {
            return System.Drawing.Color.FromArgb(Int32.Parse(this.GetSetting(entry, setting, def_val.ToArgb().ToString())));
        }

        public System.Drawing.Color GetColor(string entry, string savedName, string setting, System.Drawing.Color def_val)
        {
            return System.Drawing.Color.FromArgb(Int32.Parse(this.GetSetting(entry, savedName, setting, def_val.ToArgb().ToString())));
        }

        /// <summary>
        /// Int32.Parse throws FormatException for text that is not a number and OverflowException
        /// for values outside the int range.
        /// </summary>
        public int GetInt(string entry, string savedName, string setting, int def_val)
        {
            return Int32.Parse(this.GetSetting(entry, savedName, setting, def_val.ToString()));
        }

        public int GetInt(string entry,string setting, int def_val)
        {
            return Int32.Parse(this.GetSetting(entry,setting, def_val.ToString()));
        }

        #region Generic Handlers for Get Set Settings
        public void Set<T>(string entry, string setting, T value)
        {

        }

        public T Get<T>(string entry, string savedName, string setting, T def_value)
        {
            switch(typeof(T).ToString())
            {
                case "System.String":
                    return (T)(object)this.GetSetting(entry, savedName, setting, (string)(object)def_value);
                case "System.Int32":
                    return (T)Convert.ChangeType(Int32.Parse(this.GetSetting(entry,savedName, setting,def_value.ToString())),typeof(T));
                case "Color":
                    return def_value;
                default:
                    break;
            }

            return def_value;
        }
        #endregion

    }
}
