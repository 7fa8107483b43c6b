using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Models;

namespace Mitero.RevitXT.Library
{

    public class AddIn(string filename)
    {
        private int _id;
        private string _name = string.Empty;
        private string _class = string.Empty;
        private string _assembly = string.Empty;
        private string _description = string.Empty;
        private string _filename = filename;
        private CIniFile _ini = new CIniFile(filename);

        #region GET/SET Properties
        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string EName
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string EClass
        {
            get
            {
                return _class;
            }
            set
            {
                _class = value;
            }
        }

        public string EAssembly
        {
            get
            {
                return _assembly;
            }
            set
            {
                _assembly = value;
            }
        }

        public string EDescription
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        #endregion 
        
        #region CONST
        private const string EXT_CMD_SECTION = "ExternalCommands";
        private const string EXT_APP_SECTION = "ExternalApplications";
        #endregion
        
        #region ADD-INs

        /// <summary>
        /// Add External Command into add-in file
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="className">Class name</param>
        /// <param name="assembly">Assembly</param>
        /// <param name="description">Description in Add-in Manager</param>
        public void AddExternalCommand(string name, string className, string assembly, string description)
        {
            AddExternal(EXT_CMD_SECTION, "EC", name, className, assembly, description);
        }

        /// <summary>
        /// Add External Application into add-in file
        /// </summary>
        /// <param name="className">Class Name</param>
        /// <param name="assembly">Assembly name (.dll)</param>
        public void AddExternalApplication(string className, string assembly)
        {
            AddExternal(EXT_APP_SECTION, "EA", "", className, assembly, "");
        }

        /// <summary>
        /// Add into add-in file
        /// </summary>
        /// <param name="section">Section</param>
        /// <param name="prefix">Prefix</param>
        /// <param name="name">Name</param>
        /// <param name="className">Class Name</param>
        /// <param name="assembly">Assembly Name (Dll)</param>
        /// <param name="description">Description in Add-in Manager</param>
        public void AddExternal(string section, string prefix, string name, string className, string assembly, string description)
        {
            int count = GetCount(section, prefix);
            if (count >= 0)
            {
                string tmpClassName = string.Empty;
                for (int i = 1; i <= count; i++)
                {
                    tmpClassName = _ini.IniReadString(section, prefix + "ClassName" + i.ToString(), "");
                    if (className == tmpClassName)
                        return;
                }

                count = count + 1;
                _ini.IniWriteString(section, prefix + "Count", count.ToString());
                if (prefix == "EC")
                    _ini.IniWriteString(section, prefix + "Name" + count.ToString(), name);

                _ini.IniWriteString(section, prefix + "ClassName" + count.ToString(), className);
                _ini.IniWriteString(section, prefix + "Assembly" + count.ToString(), assembly);

                if (prefix == "EC")
                    _ini.IniWriteString(section, prefix + "Description" + count.ToString(), description);
            }
        }

        /// <summary>
        /// Remove External Command from add-in file
        /// </summary>
        /// <param name="id">Index of the command</param>
        public void RemoveExternalCommand(int id)
        {
            RemoveExternal(EXT_CMD_SECTION, "EC", id);
        }

        /// <summary>
        /// Remove External Command from add-in file
        /// </summary>
        /// <param name="className">ClassName to remove</param>
        public void RemoveExternalCommand(string className)
        {
            RemoveExternal(EXT_CMD_SECTION, "EC", className);
        }

        /// <summary>
        /// Remove Ecternal Application from add-in file
        /// </summary>
        /// <param name="id">Index of the application</param>
        public void RemoveExternalApplication(int id)
        {
            RemoveExternal(EXT_APP_SECTION, "EA", id);
        }

        /// <summary>
        /// Remove Ecternal Application from add-in file
        /// </summary>
        /// <param name="className">Class Name</param>
        public void RemoveExternalApplication(string className)
        {
            RemoveExternal(EXT_APP_SECTION, "EA", className);
        }

        /// <summary>
        /// Remove External row from the add-in file
        /// </summary>
        /// <param name="section"></param>
        /// <param name="prefix"></param>
        /// <param name="Id"></param>
        public void RemoveExternal(string section, string prefix, int id)
        {
            int count = GetCount(section, prefix);

            if (count > 0 && id <= count)
            {
                for (int i = id; i <= count; i++)
                {
                    if (i != id)
                    {
                        if (prefix == "EC")
                            _ini.IniWriteString(section, prefix + "Name" + (i - 1).ToString(), _ini.IniReadString(section, prefix + "Name" + i.ToString(), ""));

                        _ini.IniWriteString(section, prefix + "ClassName" + (i - 1).ToString(), _ini.IniReadString(section, prefix + "ClassName" + i.ToString(), ""));
                        _ini.IniWriteString(section, prefix + "Assembly" + (i - 1).ToString(), _ini.IniReadString(section, prefix + "Assembly" + i.ToString(), ""));

                        if (prefix == "EC")
                            _ini.IniWriteString(section, prefix + "Description" + (i - 1).ToString(), _ini.IniReadString(section, prefix + "Description" + i.ToString(), ""));
                    }

                    if (prefix == "EC")
                        _ini.IniDeleteString(section, prefix + "Name" + i.ToString());

                    _ini.IniDeleteString(section, prefix + "ClassName" + i.ToString());
                    _ini.IniDeleteString(section, prefix + "Assembly" + i.ToString());

                    if (prefix == "EC")
                        _ini.IniDeleteString(section, prefix + "Description" + i.ToString());
                }
                count = count - 1;
                _ini.IniWriteString(section, prefix + "Count", count.ToString());
            }
        }

        /// <summary>
        /// Remove External row from the add-in file
        /// </summary>
        /// <param name="section"></param>
        /// <param name="prefix"></param>
        /// <param name="className"></param>
        public void RemoveExternal(string section, string prefix, string className)
        {
            int count = GetCount(section, prefix);

            if (count > 0)
            {
                for (int i = 1; i <= count; i++)
                {
                    if (_ini.IniReadString(section, prefix + "ClassName" + i.ToString(), "") == className)
                    {
                        RemoveExternal(section, prefix, i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Remove section from add-in file
        /// </summary>
        /// <param name="section">Section to remove</param>
        public void RemoveSection(string section)
        {
            _ini.IniDeleteSection(section);
        }

        private string ExternalCommand(string input)
        {
            return "EC" + input;
        }

        private string ExternalApplication(string input)
        {
            return "EA" + input;
        }

        /// <summary>
        /// Get the Count from certain section
        /// </summary>
        /// <param name="section">INI section</param>
        /// <param name="prefix">Prefix</param>
        /// <returns></returns>
        public int GetCount(string section, string prefix)
        {
            return _ini.IniReadInt(section, prefix + "Count", 0);
        }

        /// <summary>
        /// Get External Commands count in add-in file
        /// </summary>
        /// <returns></returns>
        public int GetECCount()
        {
            return _ini.IniReadInt(EXT_CMD_SECTION, "ECCount", 0);
        }

        /// <summary>
        /// Get External Applications count in add-in file
        /// </summary>
        /// <returns></returns>
        public int GetEACount()
        {
            return _ini.IniReadInt(EXT_APP_SECTION, "EACount", 0);
        }
        #endregion

    }

}
