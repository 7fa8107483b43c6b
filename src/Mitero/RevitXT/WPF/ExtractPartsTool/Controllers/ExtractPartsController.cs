/*
 * Collects family instances from assemblies and wraps each in an ExtractPartsModel. It can then
 * write one spreadsheet row per solid with its dimensions and attribute columns, or place a text
 * note at each solid in the active view. ReadData rebuilds ModelElements, _unique and _processed
 * on every call, and ExtractProfiles and TagProfiles both call it before reading them. UI options
 * are stored as a JSON string in user settings: the constructor loads them and SaveSettings writes
 * them back. CutOpenings and CutProfiles add solid-solid cuts between every pair drawn from two
 * category sets.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.WPF.ExtractPartsTool.Models;
using Mitero.RevitXT.WPF.Properties;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Mitero.RevitXT.WPF.ExtractPartsTool.Controllers
{
    using Settings = Mitero.RevitXT.WPF.Properties.Settings;

    internal class ExtractPartsController : RvtController
    {
        #region Private Fields

        /// <summary>
        /// Attribute keys gathered across all models, filled by each ExtractPartsModel constructor
        /// through ref and sorted at the end of ReadData. Keys not in the fixed columns become
        /// extra spreadsheet columns. It stays null until ReadData runs.
        /// </summary>
        private List<String> _unique;

        /// <summary>
        /// Ids already wrapped in a model, so an instance reached through more than one assembly is
        /// only added once. It is reset on each ReadData call.
        /// </summary>
        private List<ElementId> _processed;

        #endregion Private Fields

        #region Public Constructors

        public ExtractPartsController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<ExtractPartsModel>();
            // UiModel is loaded here, so ReadData and TagProfiles can read its options without
            // loading it themselves.
            LoadSettings();
        }

        #endregion Public Constructors

        #region Public Properties

        public List<ExtractPartsModel> ModelElements
        {
            get;
            set;
        }

        public UiExtractPartsModel UiModel
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a new ProjectUnitData from the document's current units each time it is read, so
        /// each model constructed in ReadData receives its own instance.
        /// </summary>
        private ProjectUnitData Pud => new ProjectUnitData(Doc.GetUnits(), UiApp);
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Rebuilds UiModel from the JSON string kept in Settings.Default.
        /// </summary>
        public override void LoadSettings()
        {
            string jsonUiDataKey = Settings.Default.UiExtractPartsModel;
            UiModel = UiExtractPartsModel.LoadJson(jsonUiDataKey);
        }

        /// <summary>
        /// The reverse of LoadSettings: serializes UiModel and saves the user settings. UiModel
        /// must be non-null here.
        /// </summary>
        public override void SaveSettings()
        {
            string jsonUiDataKey = UiModel.GetJson();
            Settings.Default.UiExtractPartsModel = jsonUiDataKey;
            Settings.Default.Save();
        }
        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Asks for a target file. Nothing happens on cancel, and an existing read-only file aborts
        /// with an error before any model data is read.
        /// </summary>
        public void ExtractProfiles()
        {
            var sfd = new SaveFileDialog();
            sfd.Filter = "Excel (*.xlsx)|*.xlsx";
            sfd.Title = "Export Power BI Data";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                var f = new FileInfo(sfd.FileName);

                if (f.Exists && f.IsReadOnly)
                {
                    Mitero.Library.Messages.ShowError("File is read only", $"Specified file is read only.", null);
                    return;
                }

                ReadData();

                IWorkbookSet ss = Factory.GetWorkbookSet();

                IWorkbook wb = ss.Workbooks.Add();
                // The empty workbook is saved to the chosen path first, so the later wb.Save()
                // writes to that file.
                wb.SaveAs(sfd.FileName, FileFormat.OpenXMLWorkbook);

                IWorksheet sheet = wb.Worksheets["Sheet1"];
                sheet.Name = "Contoso";

                // Keys that already have fixed columns. Both key loops skip them so they are not
                // written twice.
                List<String> standards = new List<String> { "ID", "Name", "Category", "Level" };

                int row = 0;
                int col = 0;

                // The header has seven fixed columns followed by each _unique key not in
                // standards. The data rows use the same order, so columns line up.
                sheet.Cells[row, col++].SetCellHeader("ID");
                sheet.Cells[row, col++].SetCellHeader("Name");
                sheet.Cells[row, col++].SetCellHeader("Category");
                sheet.Cells[row, col++].SetCellHeader("Level");
                sheet.Cells[row, col++].SetCellHeader("Lengths");
                sheet.Cells[row, col++].SetCellHeader("Widths");
                sheet.Cells[row, col++].SetCellHeader("Heights");
                foreach (var key in _unique)
                {
                    if (!standards.Contains(key))
                        sheet.Cells[row, col++].SetCellHeader(key);
                }

                // One row per solid, not per element. A model with 3 solids gives 3 rows that
                // repeat ID, Name, Category and Level, each with the j-th solid's dimensions. A
                // model with no solids gives no row.
                foreach (var model in ModelElements)
                {
                    for (int j = 0; j < model.Solids.Count; j++)
                    {
                        col = 0;
                        row++;

                        sheet.Cells[row, col++].SetCellValue(model.RvtElement.Id.IntegerValue.ToString());
                        sheet.Cells[row, col++].SetCellValue(model.Name);
                        // A missing Category or Level attribute is written as null, leaving an
                        // empty cell.
                        sheet.Cells[row, col++].SetCellValue(model.Attributes.ContainsKey("Category") ? model.Attributes["Category"].Value : null);
                        sheet.Cells[row, col++].SetCellValue(model.Attributes.ContainsKey("Level") ? model.Attributes["Level"].Value : null);
                        sheet.Cells[row, col++].SetCellValue(model.GetSolidsX(j));
                        sheet.Cells[row, col++].SetCellValue(model.GetSolidsY(j));
                        sheet.Cells[row, col++].SetCellValue(model.GetSolidsZ(j));

                        foreach (var key in _unique)
                        {
                            if (!standards.Contains(key))
                            {
                                if (model.Attributes.ContainsKey(key))
                                {
                                    sheet.Cells[row, col++].SetCellValue(model.Attributes[key].Value);
                                }
                                else
                                {
                                    sheet.Cells[row, col++].SetCellValue(null);
                                }
                            }
                        }
                    }
                }

                // Counts the distinct names in standards and _unique, plus 3 for the dimension
                // columns. For example, with _unique = {Category, Level, Mark, Material}, the
                // union has 6 names, giving 9 columns: 7 fixed plus Mark and Material.
                int cols = standards.Union(_unique).Count() + 3;
                // The filter spans from the header row to the last row written. With no rows, row
                // is still 0 and only the header is covered.
                sheet.Range[0, 0, row, cols - 1].AutoFilter();
                // Four standards minus one gives 3 frozen columns (ID, Name, Category). Together
                // with one frozen row, the header stays visible.
                sheet.WindowInfo.SplitColumns = standards.Count() - 1;
                sheet.WindowInfo.SplitRows = 1;
                sheet.WindowInfo.FreezePanes = true;

                wb.Save();
                ss.Workbooks.Close();
            }
        }

        /// <summary>
        /// Runs inside a SubTransaction, which Revit only allows within an already open
        /// Transaction. It rebuilds the data, then places one text note per solid in the active
        /// view.
        /// </summary>
        public void TagProfiles()
        {
            using (var st = new SubTransaction(Doc))
            {
                st.Start();

                ReadData();

                // Starts from the document's default text note type and replaces it with the first
                // type whose name equals UiModel.TextNoteType, if any.
                ElementId id = UiDoc.Document.GetDefaultElementTypeId(ElementTypeGroup.TextNoteType);
                var sel = Doc.GetTextNoteTypes().Where(x => x.Name == UiModel.TextNoteType).FirstOrDefault();

                if (sel != null)
                    id = sel.Id;

                // Loop each element
                foreach (var model in ModelElements)
                {
                    // Loop each solid       
                    int index = 0;
                    foreach (var solid in model.Solids)
                    {
                        // 0.5 / 6 ≈ 0.0833, passed to TextNote.Create as the note width.
                        double width = 0.5 / 6;
                        XYZ p = solid.GetPoint();
                        // The note text is the X dimension of the solid at index. index advances
                        // with the foreach so GetSolidsX reads the same solid.
                        TextNote.Create(UiDoc.Document, UiDoc.ActiveView.Id, p, width, model.GetSolidsX(index), id);

                        index++;
                    }
                }
                st.Commit();
            }
        }

        /// <summary>
        /// qnWall holds Windows elements and qnOpenings holds curtain wall panels. Each set comes
        /// from RvtSelection.GetElementsOrAll, or from Selection.GetFromModel when that returns
        /// nothing. For every pair with no existing cut, where the window can cut the panel, the
        /// panel is cut by the window.
        /// </summary>
        internal void CutOpenings()
        {
            var cats = new BuiltInCategory[] { BuiltInCategory.OST_Windows };
            var qnWall = RvtSelection.GetElementsOrAll(Doc, cats);
            if (qnWall.Count == 0)
            {
                qnWall = Selection.GetFromModel(Doc, cats);
            }

            var catsOpenings = new BuiltInCategory[] { BuiltInCategory.OST_CurtainWallPanels };
            var qnOpenings = RvtSelection.GetElementsOrAll(Doc, catsOpenings);
            if (qnOpenings.Count == 0)
            {
                qnOpenings = Selection.GetFromModel(Doc, catsOpenings);
            }

            SpatialElementBoundaryOptions opts = new SpatialElementBoundaryOptions();

            bool alreadyCut = false;
            CutFailureReason cutFailureReason;

            // Pairs are checked as every panel against every window, so the work grows with the
            // product of the two counts.
            foreach (var opening in qnOpenings)
            {
                foreach (var wall in qnWall)
                {
                    if (!SolidSolidCutUtils.CutExistsBetweenElements(opening, wall, out alreadyCut))
                    {
                        if (SolidSolidCutUtils.CanElementCutElement(wall, opening, out cutFailureReason))
                        {
                            SolidSolidCutUtils.AddCutBetweenSolids(Doc, opening, wall);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Generic models are cut by electrical equipment, using the same pairing, existing-cut
        /// check and CanElementCutElement test as CutOpenings.
        /// </summary>
        internal void CutProfiles()
        {
            var cats = new BuiltInCategory[] { BuiltInCategory.OST_GenericModel };
            var qnMain = RvtSelection.GetElementsOrAll(Doc, cats);
            if (qnMain.Count == 0)
            {
                qnMain = Selection.GetFromModel(Doc, cats);
            }

            var catsCollector = new BuiltInCategory[] { BuiltInCategory.OST_ElectricalEquipment };
            var qnCollector = RvtSelection.GetElementsOrAll(Doc, catsCollector);
            if (qnCollector.Count == 0)
            {
                qnCollector = Selection.GetFromModel(Doc, catsCollector);
            }

            bool alreadyCut = false;
            CutFailureReason cutFailureReason;

            foreach (var wall in qnMain)
            {
                foreach (var roof in qnCollector)
                {
                    if (!SolidSolidCutUtils.CutExistsBetweenElements(wall, roof, out alreadyCut))
                    {
                        if (SolidSolidCutUtils.CanElementCutElement(roof, wall, out cutFailureReason))
                        {
                            SolidSolidCutUtils.AddCutBetweenSolids(Doc, wall, roof);
                        }
                    }
                }
            }
        }
        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Reads assemblies from the active view only when nothing is selected. If that yields
        /// none, or a selection exists, it falls back to RvtSelection.GetElementsOrAll.
        /// Non-assembly elements are skipped.
        /// </summary>
        private void ReadData()
        {
            var cats = new BuiltInCategory[] { BuiltInCategory.OST_Assemblies };
            List<Element> collector = new List<Element>();
            if (RvtSelection.GetCount() == 0)
            {
                collector = Selection.GetFromView(Doc, ActiveView, cats);
            }
            if (collector.Count == 0)
            {
                collector = RvtSelection.GetElementsOrAll(Doc, cats);
            }

            // All three collections are replaced, so results from an earlier call never carry
            // over.
            ModelElements = new List<ExtractPartsModel>();
            _unique = new List<String>();
            _processed = new List<ElementId>();

            SpatialElementBoundaryOptions opts = new SpatialElementBoundaryOptions();
            foreach (var element in collector)
            {
                if (element is AssemblyInstance ai)
                {
                    foreach (var eId in ai.GetMemberIds())
                    {
                        var e = Doc.GetById(eId);
                        if (e != null)
                        {
                            var fi = e as FamilyInstance;
                            // A member that is not a FamilyInstance gets an empty list, reaches
                            // the else branch, and is skipped by the null check there.
                            var sfIds = fi != null ? fi.GetSubComponentIds() : new List<ElementId>();
                            // When a member has subcomponents, only the subcomponents are wrapped
                            // and the parent itself is not.
                            if (sfIds.Count > 0)
                            {
                                foreach (var sfId in sfIds)
                                {
                                    var f = Doc.GetById(sfId);
                                    if (f != null)
                                    {
                                        var se = f as FamilyInstance;
                                        if (se != null && !_processed.Contains(se.Id))
                                        {
                                            // The constructor may add keys to _unique through ref
                                            // even when AddToList is false. A rejected model's id
                                            // is not recorded, so it is evaluated again if reached
                                            // through another assembly.
                                            ExtractPartsModel model = new ExtractPartsModel(se, opts, Pud, UiModel, ref _unique);
                                            if (model.AddToList)
                                            {
                                                _processed.Add(model.RvtElement.Id);
                                                ModelElements.Add(model);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (fi != null && !_processed.Contains(fi.Id))
                                {
                                    ExtractPartsModel model = new ExtractPartsModel(fi, opts, Pud, UiModel, ref _unique);
                                    if (model.AddToList)
                                    {
                                        _processed.Add(model.RvtElement.Id);
                                        ModelElements.Add(model);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Sorting sets the order of the extra spreadsheet columns.
            _unique.Sort();
        }

        #endregion Private Methods
    }
}
