/*
 * Represents one schedule row, or one Smartsheet row, as cell text keyed by column plus
 * R2SmartParameter entries describing each cell. The schedule overload of AddParameter is called
 * once per cell. When the first cell's text resolves to an element, that cell binds the row to the
 * element; later cells look up their parameter on that element or on its type to capture name,
 * storage and data type, shared GUID and editability. The cell overload rebuilds a row from a
 * Smartsheet cell using its column pair. No member is marked for JSON, so under opt-in none of it
 * is serialized.
 */
using Autodesk.Revit.DB;

using Mitero.RevitXT.Library.Extensions;

using System.Collections.Generic;
using System.Reflection;

using Newtonsoft.Json;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.WPF.R2Smart.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObjectAttribute(MemberSerialization.OptIn)]
    internal class R2SmartModel
    {
        public const string NAME_PROPERTY = "Name";

        public Element RvtElement { get; set; }
        public List<R2SmartParameter> Parameters { get; set; }
        public int RvtElementId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Keys are parameter id hashes, column indexes for rows added with dataRow -1, or -1 for
        /// the element id column; values are the cell text.
        /// </summary>
        public Dictionary<int, string> Columns { get; set; }
        public bool IsHeader { get; set; }
        public bool Editable { get; set; }
        public int RowNumber { get; set; }
        public long R2SRowId { get; set; }
        public bool Updatable { get; set; }
        public bool IsValid { get; set; }

        public R2SmartModel()
        {
            Columns = new Dictionary<int, string>();
            Parameters = new List<R2SmartParameter>();
        }

        /// <summary>
        /// j and k are the row and column within the schedule section and pId is the field's
        /// parameter id. When dataRow is -1, the Columns key is col instead of the parameter id.
        /// </summary>
        internal void AddParameter(SectionType sectionType, ViewSchedule sch, int j, int k, ElementId pId, int dataRow, int col, Document doc)
        {
            var shared = false;
            var p_StorageT = StorageType.String;
            var p_ParameterT = ParameterExtension.GetText();
            var p_Guid = string.Empty;
            var val = sch.GetCellText(sectionType, j, k);
            var p_Name = pId.GetHashCode().ToString();

            // The cell text is tried as an element id; only a resolved element in column 0 binds
            // the row.
            var p_label = new ElementId(val.ToInt(-1));
            var p_labelElement = doc.GetById(p_label);

            if (p_labelElement != null && k == 0)
            {
                //kind of a hack to get the Element ID I can't find in the element
                RvtElement = p_labelElement;
                RvtElementId = RvtElement.Id.GetHashCode();

                var p = new R2SmartParameter()
                {
                    Name = "Element ID",
                    Id = ElementId.InvalidElementId.GetHashCode(),
                    Value = GetElementId(),
                    IsHeader = false
                };

                Parameters.Add(p);
                // The -1 key lines up with RevitId -1 on the element id pair; the raw cell text is
                // not stored for this column.
                Columns.Add(-1, "ElementID");
            }
            else
            {
                if (this.RvtElement != null)
                {
                    // The instance parameter is tried first, then the type's. If neither is found,
                    // the name stays the id hash text, storage stays String and the data type
                    // stays Text.
                    var p = ParameterExtension.GetAnyParameterById(this.RvtElement, pId);

                    if (p == null)
                    {
                        var t = doc.GetById(RvtElement.GetTypeId());
                        p = ParameterExtension.GetAnyParameterById(t, pId);
                    }

                    if (p != null)
                    {
                        // Yes/No cell text is rewritten as the bool's string form, True or False.
                        if (p.Definition.IsYesNo())
                        {
                            var b = val.ToBoolean();
                            val = b.ToString();
                        }

                        p_Name = p.Definition.Name;
                        p_StorageT = p.StorageType;
                        p_ParameterT = p.Definition.GetDataType();

                        shared = p.IsShared;

                        if (p.IsShared)
                        {
                            var guid = p.GUID;
                            p_Guid = guid.ToString();
                        }
                    }
                }

                //I can't edit fields that come from the model
                if ((k == 0) && (sectionType != SectionType.Header))
                {
                    // Editable is a row-level field overwritten on each call, so each parameter
                    // copies the value set for its own cell.
                    Editable = false;
                }
                else if ((sch.IsKeySchedule())
                    || BuiltInParameter.ELEM_FAMILY_PARAM == (BuiltInParameter)pId.GetHashCode()
                    || BuiltInParameter.ELEM_TYPE_PARAM == (BuiltInParameter)pId.GetHashCode()
                    || BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM == (BuiltInParameter)pId.GetHashCode())
                {
                    Editable = false;
                }
                else
                {
                    Editable = true;
                }

                // Example: pId 123 gives key 123; if 123 is already present, the cell is stored
                // under -123.
                var i = (dataRow == -1 ? col : pId.GetHashCode());

                if (Columns.ContainsKey(i) == true)
                {
                    i *= -1;
                }

                Columns.Add(i, val);

                if (ElementId.InvalidElementId != pId)
                {
                    var p = new R2SmartParameter()
                    {
                        Id = pId.GetHashCode(),
                        Name = p_Name,
                        Value = val,
                        Shared = shared,
                        Guid = p_Guid,
                        Editable = this.Editable,
                        StorageT = p_StorageT,
                        ParameterT = p_ParameterT,
                    };

                    Parameters.Add(p);
                }
                else
                {
                    // A cell with no parameter id is recorded as a header entry whose name is the
                    // cell text.
                    var p = new R2SmartParameter()
                    {
                        Name = val,
                        Value = val,
                        IsHeader = true,
                    };

                    Parameters.Add(p);
                }
            }
        }

        /// <summary>
        /// Prefers RvtElementId unless it equals the invalid id's hash; otherwise uses the bound
        /// element's id, and falls back to the invalid id's hash text.
        /// </summary>
        internal string GetElementId()
        {
            if (RvtElementId != ElementId.InvalidElementId.GetHashCode())
            {
                return RvtElementId.GetHashCode().ToString();
            }
            else if (RvtElement != null)
            {
                return RvtElement.Id.GetHashCode().ToString();
            }
            else
            {
                return ElementId.InvalidElementId.GetHashCode().ToString();
            }
        }

        /// <summary>
        /// Updatable is only ever set to true here, so a later false flag never clears it. Id takes
        /// pair.RevitId, and Value stays null for empty cells.
        /// </summary>
        internal void AddParameter(Smartsheet.Api.Models.Cell c, bool editable, R2SmartColumnPairs pair)
        {
            if (editable)
            {
                Updatable = editable;
            }

            var p = new R2SmartParameter();
            p.IsHeader = false;
            p.Editable = editable;
            p.SmartId = c.ColumnId.Value;
            p.Id = pair.RevitId;

            if (c.Value != null)
            {
                p.Value = c.Value.ToString();
            }

            this.Parameters.Add(p);
        }

        /// <summary>
        /// RvtElement must be set before calling. Returns null when the element's type is not found
        /// in the document.
        /// </summary>
        internal Parameter GetTypeParameter(ElementId paramId, Document doc)
        {
            var type = doc.GetById(RvtElement.GetTypeId());

            if (type != null)
            {
                return type.GetAnyParameterById(paramId);
            }

            return null;
        }
    }
}
