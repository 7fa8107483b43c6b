/*
 * Reads and writes INI-style settings files through the Win32 private-profile functions and keeps
 * numbered lists of external commands and applications in them. CIniFile wraps the kernel32 calls
 * for one file path. AddIn builds keys from a prefix, a field name and a 1-based slot number, such
 * as ECClassName2 in section ExternalCommands, plus a prefix+Count key that holds the number of
 * slots. Adding appends a slot and raises the count; removing shifts later slots down one and
 * lowers the count, so slots stay contiguous from 1 to Count.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Mitero.Library
{
    // external file read write
    public class CIniFile //适合所有Win系统
    {
        /// <summary>
        /// Passed unchanged to every API call; for a path without a directory, Windows looks for
        /// the file in the Windows directory, not the working directory.
        /// </summary>
        private string m_path;

        public string Path
        {
            get { return this.m_path; }
            set { this.m_path = value; }
        }

        /// <summary>
        /// A null key deletes the whole section and a null value deletes just the key; the delete
        /// methods below use both forms.
        /// </summary>
        [DllImport("kernel32")]//返回0表示失败，非0为成功
        private static extern int WritePrivateProfileString(string section, string key,
               string val, string filePath);//写入ini文件


        /// <summary>
        /// Returns def when the section or key is missing.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileInt(string section, string key, int def,
             string filePath); //读整数

        [DllImport("kernel32")]//返回取得字符串缓冲区的长度　　
        private static extern int GetPrivateProfileString(string section, string key, string def,
            System.Text.StringBuilder retVal, int size, string filePath);//读字符串

        public CIniFile(string inipath)
        {
            this.m_path = inipath;
        }

        /// <summary>
        /// 写INI文件
        /// </summary>
        public bool IniWriteString(string section, string key, string value)
        {
            // Returns false only when the API reports failure, for example when the file cannot be
            // written.
            if (WritePrivateProfileString(section, key, value, this.m_path) == 0)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// 读INI int文件
        /// </summary>
        public int IniReadInt(string section, string key, int def)
        {
            return GetPrivateProfileInt(section, key, def, this.m_path);
        }

        /// <summary>
        /// 读INI文件 string
        /// </summary>
        public string IniReadString(string section, string key, string def)
        {
            // The 255-character buffer caps the result: longer values are cut to 254 characters
            // plus the terminator. A missing key yields def.
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            GetPrivateProfileString(section, key, def, temp, 255, this.m_path);
            return temp.ToString();
        }

        /// <summary>
        /// 删除section
        /// </summary>
        public bool IniDeleteSection(string section)
        {
            // A null key tells the API to remove the section and every key in it.
            return WritePrivateProfileString(section, null, null, this.m_path) != 0;
        }

        public bool IniDeleteString(string section, string key)
        {
            // A null value removes only this key; the rest of the section stays.
            return WritePrivateProfileString(section, key, null, this.m_path) != 0;
        }
    }

    // AddIn class
    public class AddIn
    {

        private int _id;
        private string _filename;
        private CIniFile _ini;

        private string _name = string.Empty;
        private string _class = string.Empty;
        private string _assembly = string.Empty;
        private string _description = string.Empty;

        // INI section names
        private const string EXT_CMD_SECTION = @"ExternalCommands";
        /// <summary>
        /// Section names in the file; the key prefixes are EC for commands and EA for applications.
        /// </summary>
        private const string EXT_APP_SECTION = @"ExternalApplications";

        public int ID
        {
            get { return this._id; }
            set { this._id = value; }
        }

        public string EName
        {
            get { return this._name; }
            set { this._name = value; }
        }

        public string EClass
        {
            get { return this._class; }
            set { this._class = value; }
        }

        public string EAssembly
        {
            get { return this._assembly; }
            set { this._assembly = value; }
        }

        public string EDescription
        {
            get { return this._description; }
            set { this._description = value; }
        }

        public AddIn(string filename)
        {
            this._filename = filename;
            this._ini = new CIniFile(filename);
        }

        // Add an external command
        public void AddExternalCommand(string name, string className, string assembly, string description)
        {
            // Commands store four fields per slot: Name, ClassName, Assembly and Description.
            AddExternal(AddIn.EXT_CMD_SECTION, @"EC", name, className, assembly, description);
        }

        // Add an external application
        public void AddExternalApplication(string className, string assembly)
        {
            // Applications store only ClassName and Assembly; AddExternal writes Name and
            // Description only for the EC prefix, so the empty strings are never written.
            AddExternal(AddIn.EXT_APP_SECTION, @"EA", "", className, assembly, "");
        }

        // Add an external application or command
        public void AddExternal(string section, string prefix, string name, string className, string assembly, string description)
        {
            // GetCount returns -1 when the Count key is absent, and then nothing is written, so
            // the section must already hold a Count key (0 for an empty list). Example: with
            // ECCount=2 this writes ECName3, ECClassName3, ECAssembly3 and ECDescription3, then
            // ECCount=3.
            int count = GetCount(section, prefix);

            if (count >= 0)
            {
                count++;
                if (prefix == "EC")
                {
                    _ini.IniWriteString(section, prefix + "Name" + count.ToString(), name);
                }
                _ini.IniWriteString(section, prefix + "ClassName" + count.ToString(), className);
                _ini.IniWriteString(section, prefix + "Assembly" + count.ToString(), assembly);
                if (prefix == "EC")
                {
                    _ini.IniWriteString(section, prefix + "Description" + count.ToString(), description);
                }
                // Count is written after the slot's fields, so it never points at a slot whose
                // fields are not yet written.
                _ini.IniWriteString(section, prefix + "Count", count.ToString());
            }
        }

        // Remove an external command
        public void RemoveExternalCommand(int id)
        {
            RemoveExternal(AddIn.EXT_CMD_SECTION, @"EC", id);
        }

        // Remove an external command
        public void RemoveExternalCommand(string className)
        {
            RemoveExternal(AddIn.EXT_CMD_SECTION, @"EC", className);
        }

        // Remove an external application
        public void RemoveExternalApplication(int id)
        {
            RemoveExternal(AddIn.EXT_APP_SECTION, @"EA", id);
        }

        // Remove an external application
        public void RemoveExternalApplication(string className)
        {
            RemoveExternal(AddIn.EXT_APP_SECTION, @"EA", className);
        }

        // Remove an external command or application
        public void RemoveExternal(string section, string prefix, int id)
        {
            // Slots are 1-based. Example: with Count 3 and id 2, the loop at i=2 deletes slot 2's
            // keys; at i=3 it copies slot 3 into slot 2, then deletes slot 3's keys. Count becomes
            // 2.
            int count = GetCount(section, prefix);
            if (count > 0 && id <= count)
            {
                for (int i = id; i <= count; i++)
                {
                    // The removed slot is only deleted; each later slot is read and copied into
                    // the slot below it before its own keys are deleted.
                    if (i != id)
                    {
                        if (prefix == "EC")
                        {
                            _ini.IniWriteString(section, prefix + "Name" + (i - 1).ToString(), _ini.IniReadString(section, prefix + "Name" + i.ToString(), ""));
                        }
                        _ini.IniWriteString(section, prefix + "ClassName" + (i - 1).ToString(), _ini.IniReadString(section, prefix + "ClassName" + i.ToString(), ""));
                        _ini.IniWriteString(section, prefix + "Assembly" + (i - 1).ToString(), _ini.IniReadString(section, prefix + "Assembly" + i.ToString(), ""));
                        if (prefix == "EC")
                        {
                            _ini.IniWriteString(section, prefix + "Description" + (i - 1).ToString(), _ini.IniReadString(section, prefix + "Description" + i.ToString(), ""));
                        }
                    }
                    if (prefix == "EC")
                    {
                        _ini.IniDeleteString(section, prefix + "Name" + i.ToString());
                    }
                    _ini.IniDeleteString(section, prefix + "ClassName" + i.ToString());
                    _ini.IniDeleteString(section, prefix + "Assembly" + i.ToString());
                    if (prefix == "EC")
                    {
                        _ini.IniDeleteString(section, prefix + "Description" + i.ToString());
                    }
                }
                count--;
                _ini.IniWriteString(section, prefix + "Count", count.ToString());
            }
        }

        // Remove an external command or application
        public void RemoveExternal(string section, string prefix, string className)
        {
            // Compares ClassName with case-sensitive, ordinal equality and removes only the first
            // match, so later duplicates stay. Nothing happens when no slot matches or the count
            // is missing or zero.
            int count = GetCount(section, prefix);
            if (count > 0)
            {
                for (int i = 1; i <= count; i++)
                {
                    if (_ini.IniReadString(section, prefix + "ClassName" + i.ToString(), "") == className)
                    {
                        RemoveExternal(section, prefix, i);
                        return;
                    }
                }
            }
        }

        // Remove a section
        public void RemoveSection(string section)
        {
            // Removes every key in the section, Count included, so AddExternal will not write
            // there again until a Count key exists.
            this._ini.IniDeleteSection(section);
        }

        private string ExternalCommand(string input)
        {
            return @"EC" + input;
        }
        private string ExternalApplication(string input)
        {
            return @"EA" + input;
        }

        // Get the count of entries with the given prefix
        public int GetCount(string section, string prefix)
        {
            // -1 separates a missing Count key from an empty list (0).
            return _ini.IniReadInt(section, prefix + "Count", -1);
        }

        // Get the count of external commands
        public int GetECCount()
        {
            // Returns the same value as GetCount(EXT_CMD_SECTION, "EC").
            return _ini.IniReadInt(EXT_CMD_SECTION, "ECCount", -1);
        }

        // Get the count of external applications
        public int GetEACount()
        {
            // Returns the same value as GetCount(EXT_APP_SECTION, "EA").
            return _ini.IniReadInt(EXT_APP_SECTION, "EACount", -1);
        }
    }
}
