/*
 * Holds one name/value row for a Revit parameter, or for a value passed in directly, together with
 * a group, a sort key and flags that say what kind of element an ElementId value referred to. The
 * first constructor takes the value as given. The Parameter constructors read the name, group
 * label, id and value from the parameter, turn ElementId values into element names, and then
 * decide AddToList. The seven-argument constructor runs the six-argument one first and then sets
 * AddToList again from a fixed list of built-in parameter ids. SkipElement is a separate static
 * filter for elements.
 */
using System.Reflection;
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Family.Controllers;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Library.Data
{
    using View = Autodesk.Revit.DB.View;
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    class DataLinkData
    {
        #region Properties

        public string Name { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// Built from the two-digit index followed by Group, Name and GUID; SetSortParameter builds
        /// it the same way.
        /// </summary>
        public string SortParameter { get; set; }

        public string SortElement { get; set; }

        public string Group { get; set; }

        public bool Editable { get; set; }

        public bool Optional { get; set; }

        public string GUID { get; set; }

        public bool IsMaterial { get; set; }

        public bool IsElementId { get; set; }

        public bool IsPhase { get; set; }
        public bool IsLevel { get; set; }

        public bool IsView { get; set; }

        public bool AddToList { get; set; }

        public bool HasHigherPriority { get; set; }

        #endregion
        private Document _doc;
        // The callers name index ColumnId, editable isReadOnly and optional skipDuplicates
        public DataLinkData( Document doc, string sortElement, string name, string group, string guid, object value, int ColumnId = 0, bool isReadOnly = false, bool skipDuplicates = false, bool isMaterial = false)
        {
            _doc = doc;
            Name = name;
            Group = group;
            GUID = guid;
            Value = value;
            Editable = isReadOnly;
            Optional = skipDuplicates;
            // ToString("00") pads the column id to two digits, so 3 gives "03" and 12 gives "12".
            // Keys then compare as text in column order for ids 0 to 99, while 100 or more gives
            // three digits.
            SortParameter = ColumnId.ToString("00").ConcatWith(Group).ConcatWith(Name).ConcatWith(guid);
            SortElement = sortElement;
            IsMaterial = isMaterial;
            // IsView and HasHigherPriority are not set here and keep their default false.
            IsElementId = false;
            IsPhase = false;
            IsLevel = false;
        }

        public DataLinkData(Document doc, Parameter p, string sortElement, int index, bool editable, bool optional, bool isMaterialParameter) 
            : this(doc, p, sortElement, index, editable, optional)
        {
            // GetHashCode on a BuiltInParameter returns its integer value, so each test compares
            // the parameter id with one fixed built-in parameter id. This runs after the chained
            // constructor, so the result replaces the AddToList that constructor computed.
            if (
                   p.Id.IntegerValueEx() == ((BuiltInParameter)(-1150464)).GetHashCode()
                || p.Id.IntegerValueEx() == BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS.GetHashCode()
                || p.Id.IntegerValueEx() == BuiltInParameter.ALL_MODEL_COST.GetHashCode()
                || p.Id.IntegerValueEx() == BuiltInParameter.ALL_MODEL_DESCRIPTION.GetHashCode()
                || p.Id.IntegerValueEx() == ((BuiltInParameter)(-1140422)).GetHashCode()
                || p.Id.IntegerValueEx() == ((BuiltInParameter)(-1010108)).GetHashCode()
                || p.Id.IntegerValueEx() == BuiltInParameter.ALL_MODEL_MARK.GetHashCode()
                || p.Id.IntegerValueEx() == BuiltInParameter.KEYNOTE_PARAM.GetHashCode()
                || p.Id.IntegerValueEx() == ((BuiltInParameter)(-1010109)).GetHashCode()
                || p.Id.IntegerValueEx() == ((BuiltInParameter)(-1002554)).GetHashCode()
                || p.Id.IntegerValueEx() == ((BuiltInParameter)(-1002553)).GetHashCode()
                || p.Id.IntegerValueEx() == ((BuiltInParameter)(-1002551)).GetHashCode()
                || p.Id.IntegerValueEx() == ((BuiltInParameter)(-1010104)).GetHashCode()
               )
            {
                AddToList = true;
            }
            else
                AddToList = false;
        }
        public DataLinkData(Document doc, Parameter p, string sortElement, int index, bool editable, bool skipDuplicates)
        {
            bool optional = skipDuplicates;
            _doc = doc;
            Name = p.Definition.Name;

            Group = p.Definition.ParameterGroupEx().GetLabelForEx();
            GUID = p.GetParameterId();
            Editable = editable;
            Optional = optional;
            SetSortParameter(index);
            SortElement = sortElement;
            // IsMaterial starts from the parameter's data type and is forced back to false below
            // for any parameter not stored as an ElementId.
            IsMaterial = p.Definition.GetDataType() == SpecTypeId.Reference.Material;
            IsElementId = false;
            IsPhase = false;
            IsLevel = false;
            IsView = false;
            AddToList = false;
            // For ElementId storage the raw id is not kept as Value. Value becomes the referenced
            // element's name when the element can be found, and stays null otherwise.
            if (p.StorageType == StorageType.ElementId)
            {
                IsElementId = true;
                HasHigherPriority = ResourceMgr.BQViewProperties;
                // True only when the ResourceMgr.BQViewProperties setting is on and the parameter
                // id matches one fixed built-in parameter.
                HasHigherPriority = HasHigherPriority && p.Id.GetHashCode() == ((BuiltInParameter)(-1012202)).GetHashCode();
                // Material parameters resolve straight to the material's name. If the lookup
                // returns null, Value stays null.
                if (p.Definition.IsMaterial())
                { 
                    Element e = Selection.GetById(doc, p.AsElementId());
                    if (e != null)
                    {
                        Value = e.Name;
                        AddToList = true;
                    }
                }
                else
                {
                    ElementId id = p.AsElementId();
                    //id can be InvalidElementId
                    Element el = Selection.GetById(doc, id);
                    if (el != null)
                    {
                        // Phase, Level and View are separate classes, so an element matches at
                        // most one of these blocks, which sets that kind's flag and Value to its
                        // name.
                        if (el is Phase phase)
                        {
                            Value = phase.Name;
                            AddToList = true;
                            IsPhase = true;
                        }

                        if (el is Level level)
                        {
                            Value = level.Name;
                            AddToList = true;
                            IsLevel = true;
                        }
                        if (el is View v)
                        {
                            Value = v.Name;
                            AddToList = true;
                            IsView = true;
                        }

                        // Elements of one fixed category also resolve to their name, but no kind
                        // flag is set for them.
                        if (el.Category != null && el.Category.Id.GetHashCode() == ((BuiltInCategory)(-2006000)).GetHashCodeEx())
                        {
                            Value = el.Name;
                            AddToList = true;
                        }

                        // Any other referenced element still gets its name as Value, with
                        // AddToList set to false at this point.
                        if (Value == null)
                        {
                            Value = el.Name;
                            AddToList = false;
                        }
                    }
                }
            }
            else
            {
                IsMaterial = false;
                // ParseParameter turns the stored value into its display form.
                Value = p.ParseParameter(doc, true);
                AddToList = true;
            }
                
            // This last assignment decides AddToList and overrides every value set in the branches
            // above. The seven-argument constructor may then override it again.
            AddToList = BIMQLController.IsParameterExportable(p,doc);
        }

        /// <summary>
        /// Returns true for an element with no category and for a sheet whose SHEET_NUMBER
        /// parameter exists but is empty. Otherwise only a view whose IsTemplate equals
        /// skipViewTemplates is skipped: true skips templates, false skips non-template views.
        /// </summary>
        public static bool SkipElement(Element el,bool skipViewTemplates)
        {
            if (el.Category == null) return true;
            
            if (el.Category.Id.GetHashCode() == BuiltInCategory.OST_Sheets.GetHashCodeEx())
            {
                Parameter param = el.get_Parameter(BuiltInParameter.SHEET_NUMBER);
                if (param != null && string.IsNullOrEmpty(param.AsString()))
                    return true;
            }

            return el is View view && view.IsTemplate == skipViewTemplates;
        }

        /// <summary>
        /// Rebuilds the key from the current Group, Name and GUID, so call it again after changing
        /// any of them. For example, index 5 gives a key starting with "05".
        /// </summary>
        internal void SetSortParameter(int index)
        {
            SortParameter = index.ToString("00").ConcatWith(Group).ConcatWith(Name).ConcatWith(GUID);
        }
    }
}
