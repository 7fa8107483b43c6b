/*
 * Collects the rows read from a Revit schedule (ModelElements), the rows read from a Smartsheet
 * sheet (SmartElements), and the column pairs that link the two. GetColumns builds pairs from the
 * last header row and the first data row of the schedule, adding only columns whose Revit key is
 * not yet paired. AddSmartElements then uses those pairs, matched by Smartsheet column id, to turn
 * sheet rows back into models tied to Revit elements, so pairs need their SmartId set before any
 * cell can match. Only ColumnPairs, SmartSheetId and SmartSheetName are written to JSON; the
 * element lists and the schedule stay in memory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Autodesk.Revit.DB;

using Newtonsoft.Json;

using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Extensions;

using Smartsheet.Api.Models;

namespace Mitero.RevitXT.WPF.R2Smart.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObjectAttribute(MemberSerialization.OptIn)]
    internal class R2SmartDataModel
    {
        public List<R2SmartModel> ModelElements { get; set; }
        public List<R2SmartModel> SmartElements { get; set; }
        public ViewSchedule SelectedSchedule { get; set; }

        [JsonPropertyAttribute]
        public List<R2SmartColumnPairs> ColumnPairs { get; set; }

        [JsonPropertyAttribute]
        public long SmartSheetId { get; set; }

        [JsonPropertyAttribute]
        public string SmartSheetName { get; set; }

        /// <summary>
        /// Both lists and ColumnPairs start empty, so GetColumns called before any rows are loaded
        /// finds no header row and returns an empty list.
        /// </summary>
        public R2SmartDataModel()
        {
            ModelElements = new List<R2SmartModel>();
            SmartElements = new List<R2SmartModel>();
            ResetColumnPairs();
        }

        /// <summary>
        /// Header rows keep the order they were added in, and GetColumns takes the last one as the
        /// source of column names.
        /// </summary>
        public List<R2SmartModel> GetHeaders()
        {
            return ModelElements.Where(m => m.IsHeader).ToList();
        }

        /// <summary>
        /// Data rows are sorted by RowNumber, so GetColumns reads keys and parameters from the
        /// lowest-numbered row whatever order the rows were added in.
        /// </summary>
        public List<R2SmartModel> GetData()
        {
            return ModelElements.Where(m => !m.IsHeader).OrderBy(m => m.RowNumber).ToList();
        }

        /// <summary>
        /// Does nothing on an empty list.
        /// </summary>
        internal void RemoveLastModelElement()
        {
            if (ModelElements.Count > 0)
            {
                ModelElements.RemoveAt(ModelElements.Count - 1);
            }
        }

        internal List<R2SmartColumnPairs> GetColumns()
        {
            //at this point I should have a full list of both the Smartsheet and model columns.
            //now send a new column for each column that does not exist in the existing column list.

            //First, do we have any at all? Is this our first time through
            if (ColumnPairs.Count == 2)
            {
                //At least we have the ElementId (headerless) and the editable Id
                var headerModel = GetHeaders().LastOrDefault();
                // Both branches need a header row and at least one data row; without either, no
                // pairs are added and the current list is returned unchanged.
                var dataModel = GetData().FirstOrDefault();

                if (headerModel != null && dataModel != null)
                {
                    // Position 0 is skipped: it holds the element id cell (key -1) when the first
                    // schedule column resolved to an element. Example: data keys [-1, 123, 456]
                    // add two pairs, with RevitId 123 and 456. This branch adds every column
                    // without checking for duplicates.
                    for (int i = 1; i < dataModel.Columns.Count; i++)
                    {
                        var newColumn = AddColumnPair(headerModel, dataModel, i);
                        ColumnPairs.Add(newColumn);
                    }
                }
            }
            else
            {
                var headerModel = GetHeaders().LastOrDefault();
                var dataModel = GetData().FirstOrDefault();

                if (headerModel != null && dataModel != null)
                {
                    for (int i = 1; i < dataModel.Columns.Count; i++)
                    {
                        //Does the element already exist?
                        var columnPair = ColumnPairs.Where(xcp => xcp.RevitId == dataModel.Columns.Keys.ElementAt(i)).FirstOrDefault();

                        // A pair matches when its RevitId equals the data row's key at the same
                        // position. Only unmatched columns are appended, so saved pairs keep their
                        // SmartId and names.
                        if (columnPair == null)
                        {
                            var newcolumn = AddColumnPair(headerModel, dataModel, i);
                            ColumnPairs.Add(newcolumn);
                        }
                    }
                }
            }

            return ColumnPairs;
        }

        /// <summary>
        /// Takes the key from the data row and the display name from the header row at the same
        /// position i. When the header cell is empty it falls back to the parameter name. Both
        /// rows' Columns and the data row's Parameters must have an entry at i. Yes/No parameters
        /// become CHECKBOX columns; every other parameter, and a position with no parameter,
        /// becomes TEXT_NUMBER.
        /// </summary>
        private static R2SmartColumnPairs AddColumnPair(R2SmartModel header, R2SmartModel first, int i)
        {
            var newColumn = new R2SmartColumnPairs()
            {
                RevitId = first.Columns.Keys.ElementAt(i),
                RevitName = header.Columns.Values.ElementAt(i),
                IsNew = true,
            };

            if (newColumn.RevitName.IsEmpty() && first.Parameters[i] != null)
            {
                newColumn.RevitName = first.Parameters[i].Name;
            }

            // SmartName starts equal to RevitName and is the name proposed for the Smartsheet
            // column.
            newColumn.SmartName = newColumn.RevitName;

            if (first != null && first.Parameters[i] != null)
            {
                if (first.Parameters[i].ParameterT == ParameterExtension.GetYesNo())
                {
                    newColumn.ColumnType = ColumnType.CHECKBOX;
                }
                else
                {
                    newColumn.ColumnType = ColumnType.TEXT_NUMBER;
                }
            }
            else
            {
                newColumn.ColumnType = ColumnType.TEXT_NUMBER;
            }

            return newColumn;
        }

        /// <summary>
        /// RevitId is -1 for the element id column, which matches the -1 key that
        /// R2SmartModel.AddParameter gives that column, and 0 otherwise. GetSmartColumn returns
        /// null for 0, so these other columns are never found by Revit id.
        /// </summary>
        internal void AddSmartColumnPair(string name, bool isUpdatable, bool isElementId, ColumnType columnType)
        {
            var newColumn = new R2SmartColumnPairs()
            {
                RevitId = isElementId ? -1 : 0,
                RevitName = name,
                SmartName = name,
                IsUpdatable = isUpdatable,
                IsElementId = isElementId,
                IsNew = false,
                ColumnType = columnType,
            };

            ColumnPairs.Add(newColumn);
        }

        internal void ResetColumnPairs()
        {
            ColumnPairs = new List<R2SmartColumnPairs>();
        }

        /// <summary>
        /// Matches on RvtElementId and returns the first hit, or null when the row has no
        /// counterpart in the sheet.
        /// </summary>
        internal R2SmartModel FindSmartElement(R2SmartModel m)
        {
            var smartModel = SmartElements
                .Where(sm => sm.RvtElementId == m.RvtElementId)
                .FirstOrDefault();

            return smartModel;
        }

        internal R2SmartColumnPairs GetSmartColumn(int id)
        {
            //Reserved for future when we add new Columns externally
            if (id == 0) { return null; }

            // An id of -1 finds the element id pair; other ids find pairs built from schedule keys
            // by GetColumns.
            var columnPair = ColumnPairs
                .Where(c => c.RevitId == id)
                .FirstOrDefault();

            return columnPair;
        }

        internal void AddSmartElements(Smartsheet.Api.Models.Row dr, Document doc)
        {
            var id = ElementId.InvalidElementId;
            var elem = (Element)null;
            var updatable = false;

            // The first pass reads only cells that have a pair and a non-null value. The element
            // id column gives the target id and the updatable column gives a flag; if several
            // cells map to either role, the last one wins.
            foreach (var c in dr.Cells)
            {
                var pair = ColumnPairs.Where(cp => cp.SmartId == c.ColumnId).FirstOrDefault();

                if (pair != null && c.Value != null)
                {
                    if (pair.IsElementId == true)
                    {
                        id = new ElementId(c.Value.ToString().ToInt(-1));
                    }

                    if (pair.IsUpdatable == true)
                    {
                        updatable = c.Value.ToString().ToBoolean();
                    }
                }
            }
            //at this point I have the element id.
            if (id != ElementId.InvalidElementId)
            {
                // Rows whose id is still InvalidElementId are dropped. A valid id whose element is
                // not in the document still produces a model, but with IsValid false and
                // RvtElementId left at 0.
                elem = doc.GetById(id);

                //it needs an row ID and that isn't stored in the current model.
                var smr = new R2SmartModel();
                smr.R2SRowId = dr.Id.Value;

                //turn it in to a model
                smr.RvtElement = elem;
                smr.IsValid = (smr.RvtElement != null);

                if (smr.RvtElement != null)
                {
                    smr.RvtElementId = smr.RvtElement.Id.GetHashCode();
                }
                //we could check if anything changed to not have to reset everything but that's probably OK
                foreach (var c in dr.Cells)
                {
                    // The second pass adds every paired cell, null values included, and each cell
                    // takes the same row-wide updatable flag.
                    var pair = ColumnPairs.Where(cp => cp.SmartId == c.ColumnId).FirstOrDefault();

                    if (pair != null)
                    {
                        smr.AddParameter(c, updatable, pair);
                    }
                }

                //Add to the main list
                SmartElements.Add(smr);
            }
        }

        internal void ResetSmartElements()
        {
            SmartElements = new List<R2SmartModel>();
        }
    }
}
