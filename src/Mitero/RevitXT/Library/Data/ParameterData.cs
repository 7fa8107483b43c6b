/*
 * Describes one parameter as a data grid row, built either from a project Parameter or from a
 * FamilyParameter. The constructors copy the name, group, data type and storage type from the
 * definition and work out flags such as IsShared, IsReadOnly and CanChangeValue. The marker column
 * properties turn those flags into short translated strings each time they are read.
 * GetListOfParameters walks a family document's FamilyManager parameters and keeps only the
 * editable ones unless read-only ones are requested. The constructor used decides which of
 * ParameterObj and FamilyParameterObj is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Extensions;
using Locale = Mitero.Library.Locale;
#nullable disable

namespace Mitero.RevitXT.Library.Data
{
    /// <summary>
    /// used to populate the change parameters dialog's datagrid.
    /// </summary>
    public class ParameterData
    {
        public bool Checked { get; set; }

        #region DataGrid Properties

        /// <summary>
        /// Each *_PROPERTY constant holds the exact name of the property that follows it;
        /// PARAMETER_TYPE_PROPERTY names ParameterTypeObj.
        /// </summary>
        public const string PARAMETER_NAME_PROPERTY = "ParameterName";
        [ReadOnly(true)]
        public string ParameterName { get; set; }

        public const string PARAMETER_DESCRIPTION_PROPERTY = "ParameterDescription";
        [Browsable(false)]
        public string ParameterDescription
        {
            get
            {
                // The format grows from {0}: an instance parameter adds " {1}" and a shared one
                // adds "{2}". A shared instance parameter Width thus reads Width, a space, the
                // translated default_parameter_string, then *, while a shared type parameter reads
                // Width*.
                string descFormat = string.Empty;

                descFormat = descFormat.ConcatWith("{0}");
                // if the definition is a FamilyParameter check and see if it is "instance" based, otherwise its a "type" parameter.
                if (IsInstance)
                {
                    descFormat = descFormat.ConcatWith(" {1}");
                }

                // use the Shared flag to to determine if the parameter is a SharedParameter or not
                if (IsShared)
                {
                    descFormat = descFormat.ConcatWith("{2}");
                }

                return string.Format(descFormat, ParameterName, Locale._T("default_parameter_string"), "*");
            }
        }

        public const string PARAMETER_GROUP_PROPERTY = "ParameterGroup";
        /// <summary>
        /// Holds the group's hash as text when built from a Parameter, but the group label when
        /// built from a FamilyParameter.
        /// </summary>
        public string ParameterGroup { get; set; }

        [Browsable(false)]
        public ForgeTypeId ParameterGroupObj { get; set; }

        public const string PARAMETER_TYPE_PROPERTY = "ParameterTypeObj";
        [Browsable(false)]
        public ForgeTypeId ParameterTypeObj { get; set; }


        public const string INSTANCE_STRING_PROPERTY = "InstanceColumn";
        [ReadOnly(true)]
        public string InstanceColumn
        {
            get
            {
                // Each marker column returns its translated marker when its flag is set and an
                // empty string otherwise, reading the flag at call time.
                return IsInstance ? Locale._T("default_parameter_string") : string.Empty;
            }
        }

        public const string SHARED_STRING_PROPERTY = "SharedColumn";
        [ReadOnly(true)]
        public string SharedColumn
        {
            get
            {
                return IsShared ? Locale._T("shared_parameter_string") : string.Empty;
            }
        }

        public const string BUILTIN_STRING_PROPERTY = "BuiltinColumn";
        [ReadOnly(true)]
        public string BuiltinColumn
        {
            get
            {
                return IsBuiltin ? Locale._T("x") : string.Empty;
            }
        }

        public const string READONLY_STRING_PROPERTY = "ReadOnlyColumn";
        [ReadOnly(true)]
        public string ReadOnlyColumn
        {
            get
            {
                return IsReadOnly ? Locale._T("o") : string.Empty;
            }
        }

        public const string FORMULA_STRING_PROPERTY = "FormulaColumn";
        [ReadOnly(true)]
        public string FormulaColumn
        {
            get
            {
                return HasFormula ? Locale._T("f") : string.Empty;
            }
        }

        public const string TYPE_STRING_PROPERTY = "TypeColumn";
        [ReadOnly(true)]
        public string TypeColumn
        {
            get
            {
                // Not a flag: the translated label of ParameterTypeObj, the parameter's data type.
                return ParameterTypeObj.GetLabelForEx();
            }
        }

        #endregion


        // other useful properties associated with the row in the DataGrid
        [Browsable(false)]
        public Parameter ParameterObj { get; set; }

        [Browsable(false)]
        public FamilyParameter FamilyParameterObj { get; set; }

        #region Other Parameter Information

        [Browsable(false)]
        public bool CanChangeValue { get; set; }

        [Browsable(false)]
        public bool CanPromote { get; set; }

        [Browsable(false)]
        public bool IsShared { get; set; }

        [Browsable(false)]
        public bool IsInstance { get; set; }

        [Browsable(false)]
        public bool IsReadOnly { get; set; }

        [Browsable(false)]
        public bool IsBuiltin { get; set; }

        [Browsable(false)]
        public bool HasFormula { get; set; }

        // this variable holds the resulting string created
        // by the family parameter constructor.  It contains a fixed width
        // descripion of the parameter, along with flags as to
        // what kind of parameter it is (instance, shared, builtin, read-only, formula, type).
        [Browsable(false)]
        public string ParameterWithAttributes { get; set; }

        [Browsable(false)]
        public StorageType ParamStorageType { get; set; }
        #endregion

        #region Constructors & helper methods

        /// <summary>
        /// Constructor used for reporting type parameters 
        /// </summary>
        /// <param name="param"></param>
        public ParameterData(Parameter param)
        {
            ParameterObj = param;
            ParameterName = param.Definition.Name;
            ParameterGroup = param.Definition.GetGroupHashEx().ToString();

            // True unless both IsValueReadOnly() and IsReadOnly hold. IsInstance, IsBuiltin and
            // HasFormula are not set by this constructor and stay false.
            CanChangeValue = !param.IsValueReadOnly() || !param.IsReadOnly;

            IsReadOnly = param.IsReadOnly;

            IsShared = param.IsShared;

            // if the parameter is shared then we cannot promote
            CanPromote = !IsShared;

            ParameterTypeObj = param.Definition.GetDataType();

            ParameterGroupObj = param.Definition.GetGroupTypeId();

            ParamStorageType = param.StorageType;
        }

        /// <summary>
        /// constructor used for Family Parameters
        /// </summary>
        /// <param name="param"></param>
        public ParameterData(FamilyParameter param)
        {
            // Must come first, because GetFamilyParameterShared reads FamilyParameterObj rather
            // than its argument and calls GetType on it.
            FamilyParameterObj = param;
            ParameterName = param.Definition.Name;
            ParameterGroup = param.Definition.ParameterGroupEx().GetLabelForEx();

            // Stricter than the Parameter rule. It needs either an assignable formula or a
            // writable value, and the parameter must be neither read-only nor reporting.
            CanChangeValue = (param.CanAssignFormula || 
                             !param.IsValueReadOnly()) && 
                             !param.IsReadOnly && 
                             !param.IsReporting;

            IsShared = GetFamilyParameterShared(param);

            IsReadOnly = param.IsReadOnly;
            
            // Ids below -1 count as built-in, and any id of -1 or higher leaves IsBuiltin false.
            IsBuiltin = param.Id.IntegerValueEx() < -1;

            // if the parameter is shared then we cannot promote
            CanPromote =  !IsShared;

            IsInstance = param.IsInstance;

            ParameterTypeObj = param.Definition.GetDataType();

            ParameterGroupObj = param.Definition.GetGroupTypeId();


            // keep track of whether the parameter has a formula
            if (param.Formula != null)
            {
                // A null Formula leaves HasFormula false; otherwise HasFormula is true when the
                // formula text is not empty.
                HasFormula = !param.Formula.ToString().IsEmpty();
            }

            ParamStorageType = param.StorageType;

            try
            {
                // Left-aligns the name in 50 characters and right-aligns each marker in at least
                // 3, separated by " | ", so rows line up in a fixed-width list. If building the
                // string throws, the exception is dropped and the property stays null.
                ParameterWithAttributes = $"{ParameterName,-50} - {InstanceColumn,3} | {SharedColumn,3} | {BuiltinColumn,3} | {ReadOnlyColumn,3} | {FormulaColumn,3} | {TypeColumn,3} ";
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Starts from the public IsShared, then reads the non-public instance field m_Parameter by
        /// reflection from FamilyParameterObj's runtime type. When that field exists and holds a
        /// Parameter, that Parameter's IsShared wins; when the field is absent, the public value is
        /// kept.
        /// </summary>
        private bool GetFamilyParameterShared(FamilyParameter fp)
        {
            bool issharedparam = false;

            // check if parameter is shared
            issharedparam = fp.IsShared;
            System.Reflection.FieldInfo mInfo = FamilyParameterObj.GetType().GetField("m_Parameter",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (null != mInfo)
            {
                if (mInfo.GetValue(FamilyParameterObj) is Parameter family_parameter)
                {
                    issharedparam = family_parameter.IsShared;
                }
            }
            return issharedparam;

        }

        /// <summary>
        /// Returns an empty string for a non-shared parameter. For a shared one it reads
        /// FamilyParameterObj.GUID, which only the FamilyParameter constructor sets.
        /// </summary>
        internal string GetGuid()
        {
            var result = string.Empty;

            if (IsShared)
            {
                result = FamilyParameterObj.GUID.ToString();
            }

            return result;
        }

        /// <summary>
        /// Wraps every entry of the document's FamilyManager.Parameters. With includeReadOnly true,
        /// every parameter is kept. With false, the test reduces to CanChangeValue, so a parameter
        /// whose CanChangeValue is false is skipped.
        /// </summary>
        public static List<ParameterData>  GetListOfParameters(Document doc, bool includeReadOnly)
        {
            var list = new List<ParameterData>();
            foreach (var o in doc.FamilyManager.Parameters)
            {
                var p = (FamilyParameter) o;
                var param = new ParameterData(p);

                if(includeReadOnly || param.CanChangeValue != includeReadOnly)
                    list.Add(param);
            }
            return list;
        }
        #endregion
    }
}
