/*
 * Writes values edited in a spreadsheet back into the Revit model, with one method per sheet
 * layout: worksets, project information, element instances (optionally with their location), wall
 * layer structures, types, schedules and a PBI layout. Most methods walk rows from a fixed start
 * until column 0 is empty. Within a row, they walk columns through GetRow until its first output
 * is empty, and set a parameter only when the cell differs from the current formatted value and
 * the parameter is writable. Results are shown on the sheet itself: cells written directly turn
 * green, failures turn red and add an entry to _controller.Logs, and grouped instances get an
 * orange ID cell. All methods share _controller, which holds the document, unit settings and
 * cached worksets, materials and schedules, together with _doc.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Forms = System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using Mitero.RevitXT.Family.Controllers;
using Mitero.RevitXT.Library;
using static Mitero.RevitXT.Library.Extensions.DocumentExtensions;
using static Mitero.RevitXT.Library.Extensions.XyzExtensions;
using static Mitero.RevitXT.Library.Extensions.ElemExtensions;
using static Mitero.RevitXT.Library.Extensions.BimqlExtensions;
using static Mitero.RevitXT.Library.Extensions.GeometryExtensions;
using static Mitero.RevitXT.Library.Extensions.ParameterExtension;
using static Mitero.RevitXT.Library.Extensions.ViewExtensions;
using static Mitero.RevitXT.Library.Extensions.ApiExtensions;
using static Mitero.RevitXT.Library.Selection;
using Mitero.Library.Extensions;
using Mitero.Library;

namespace Mitero.RevitXT.Family
{
    using Messages = Mitero.Library.Messages;
    public partial class BIMQLForm : Forms.Form
    {
        /// <summary>
        /// Applies the workset sheet. From row index 3, column 0 holds either NEW, which creates a
        /// workset, or an existing workset's id, whose parameters are then set column by column
        /// from column 2.
        /// </summary>
        void ApplyWorkset(IWorksheet sh)
        {
            // Refreshes _controller.Worksets, which the id lookup below searches.
            _controller.ReadWorksets();

            int j = 3;
            string elid = ReadCell(sh.Cells[j, 0]);
            while (elid.Length > 0)
            {
                elid = ReadCell(sh.Cells[j, 0]);                

                if (elid.IsEqualTo("NEW"))
                {
                    int i = 1;
                    string cat;
                    string param;
                    string paramValue;

                    // For a NEW row, column 1 is read and its second GetRow output becomes the new
                    // workset's name.
                    GetRow(sh, i, j, out cat, out param, out paramValue);

                    Workset.Create(_controller.Doc, param);
                }
                else
                {
                    int i = 2;
                    
                    // Worksets are matched by comparing the text of their Id with the cell through
                    // IsEqualTo. A row whose id matches none is skipped.
                    var workset = _controller.Worksets.Where(ws => (ws.Id + "").IsEqualTo(elid)).FirstOrDefault();

                    if (workset != null)
                    {
                        string cat;
                        string param, newParamValue;
                        GetRow(sh, i, j, out param, out newParamValue, out cat);
                        // Columns are walked until the first GetRow output of a column is empty.
                        while (param.Length > 0)
                        {
                            _controller.SetWorksetParameter(workset, param, newParamValue);

                            i++;
                            GetRow(sh, i, j, out param, out newParamValue, out cat);
                        }
                    }
                }

                j++;
            }
        }

        /// <summary>
        /// Applies the project information sheet. Each row from index 3 names a ProjectInfo element
        /// by its id in column 0, and its parameters are read from column 2 onward.
        /// </summary>
        void ApplyProjectInfo(IWorksheet sh)
        {
            _controller.ReadWorksets();

            int queryRowOffset = 3;
            string projectInfoId = ReadCell(sh.Cells[queryRowOffset, 0]);
            while (projectInfoId.Length > 0)
            {
                int j = 2;
                // An id that GetProjectInfo cannot resolve skips the whole row.
                var pinfo = _controller.GetProjectInfo(projectInfoId);                
                if (pinfo != null)
                {
                    string id, prVal, newPrVal;
                    GetRow(sh, j, queryRowOffset, out id, out prVal, out newPrVal);
                    while (id.Length > 0 )
                    {
                        // The first GetRow output is the parameter key, the third is passed as
                        // GetParameterFromId's second argument, and the second holds the value to
                        // write.
                        var prm = pinfo.GetParameterFromId(id, newPrVal);
                        if (prm != null)
                        {
                            string valueString = prm.ParseParameter(_doc, true);
                            // A value is written only when IsLike finds it different from the
                            // current value as ParseParameter formats it and the parameter is
                            // writable. Unchanged cells stay unmarked.
                            if (!prVal.IsLike(valueString) && !prm.IsReadOnly)
                            {
                                // ElementId values need the target element looked up, which
                                // SetElementIdParameter does with the cell passed in.
                                if (prm.StorageType == StorageType.ElementId)
                                {
                                    _controller.SetElementIdParameter(pinfo, prm, prVal, sh.Cells[queryRowOffset, j]);
                                }
                                else
                                {
                                    try
                                    {
                                        // The text is parsed with the project's decimal symbol.
                                        // Success marks the cell green; any exception is logged
                                        // and marks it red without stopping the sheet.
                                        prm.SetParameterValue(prVal, _controller.Pud.DecimalSymbol);
                                        _controller.MarkCell(sh.Cells[queryRowOffset, j], Colors.Green, true);
                                    }
                                    catch (Exception ex)
                                    {
                                        _controller.Logs.Add(new LogModel(ex.Message, LogLevel.Error));
                                        _controller.MarkCell(sh.Cells[queryRowOffset, j], Colors.Red, true);
                                    }
                                }
                            }
                        }

                        j++;
                        GetRow(sh, j, queryRowOffset, out id, out prVal, out newPrVal);
                    }
                }

                queryRowOffset++;
                projectInfoId = ReadCell(sh.Cells[queryRowOffset, 0]);
            }
        }


        /// <summary>
        /// Applies an instance sheet whose row index 2 must read ID in column 0; otherwise nothing
        /// is done. Each row from index 3 resolves to elements through GetInstance, and each
        /// element's columns from index 3 are applied. Location.X/Y/Z columns move the element when
        /// applyLocation is set, BIMColorCode columns turn the cell's fill into graphic overrides
        /// in the active view, and all other columns set parameters.
        /// </summary>
        void ApplyInstance(IWorksheet sh, bool applyLocation)
        {
            string header = ReadCell(sh.Cells[2, 0]);
            if (string.IsNullOrEmpty(header) || !header.IsEqualTo("ID"))
            {
                return;
            }

            // Row and column of each Location cell that changes, kept so the cells can be colored
            // after the move. A value of -1 means no such cell.
            int loc_x_col = -1;
            int loc_x_row = -1;
            int loc_y_col = -1;
            int loc_y_row = -1;
            int loc_z_col = -1;
            int loc_z_row = -1;

            int i = 3;
            string elid = ReadCell(sh.Cells[i, 0]);
            while (elid.Length > 0)
            {
                elid = ReadCell(sh.Cells[i, 0]);

                // GetInstance also receives applyLocation. Null entries are skipped below.
                foreach (Element el in GetInstance(sh, elid, i, applyLocation))                    
                {
                    int j = 3;
                    string cat;
                    string param, newParamValue;
                    GetRow(sh, j, i, out cat, out newParamValue, out param);

                    if (el == null)
                    {
                        continue;
                    }

                    // Only elements outside groups are edited. Grouped ones get an orange ID cell
                    // instead.
                    if (el.GroupId == ElementId.InvalidElementId)
                    {
                        XYZ loc = null;
                        // The current position comes from a LocationPoint, or for a Viewport
                        // without one, from its top-left point on its sheet. Any other element has
                        // no position, so its Location columns change nothing.
                        var lp = el.Location as LocationPoint;
                        bool transformed = false;

                        if (lp != null)
                        {
                            loc = lp.Point;
                        }

                        string xComp = string.Empty;
                        string yComp = string.Empty;
                        string zComp = string.Empty;

                        Viewport vp = el as Viewport;
                        if (vp != null && loc == null)
                        {
                            loc = el.get_TopLeftPoint(_controller.GetSheet(vp));
                        }

                        while (cat.Length > 0)
                        {
                            // When applyLocation is false, Location columns fall through to the
                            // ordinary parameter lookup below.
                            if (cat.Contains("Location") & applyLocation)
                            {
                                // The comparison runs inside a sub-transaction that is always
                                // rolled back, so anything the length formatting changes in the
                                // document is undone.
                                using (var t = new MySubTransaction(_controller.Pud.GetDocument()))
                                {
                                    t.Start("Set Tmp Length");

                                    if (loc != null)
                                    {
                                        if (cat.Contains("Location.X"))
                                        {
                                            xComp = newParamValue;

                                            // The current coordinate is formatted as a project
                                            // length and compared with the cell. For example, if
                                            // the formatted X reads 1000 and the cell reads 1500,
                                            // the element is marked as transformed and this cell
                                            // is recorded.
                                            if (!_controller.Pud.GetProjectLength(
                                                     loc.X, 0).IsEqualTo(xComp))
                                            {
                                                transformed = true;
                                                loc_x_col = j;
                                                loc_x_row = i;
                                            }
                                        }

                                        if (cat.Contains("Location.Y"))
                                        {
                                            yComp = newParamValue;

                                            if (!_controller.Pud.GetProjectLength(
                                                    loc.Y, 0).IsEqualTo(newParamValue))
                                            {
                                                transformed = true;
                                                loc_y_col = j;
                                                loc_y_row = i;
                                            }
                                        }

                                        if (cat.Contains("Location.Z"))
                                        {
                                            zComp = newParamValue;

                                            // The Z cell is recorded whenever a Location.Z column
                                            // exists, changed or not, so it is also colored after
                                            // a move.
                                            loc_z_col = j;
                                            loc_z_row = i;

                                            if (!_controller.Pud.GetProjectLength(
                                                    loc.Z, 0).IsEqualTo(newParamValue))
                                            {
                                                transformed = true;
                                            }
                                        }
                                    }

                                    t.RollBack();
                                }
                            }
                            else if (cat.Contains("BIMColorCode"))
                            {
                                // The overridden element is the one named by the row's ID cell,
                                // parsed as an integer. Text that does not parse becomes -1.
                                var elId = elid.ToInt(-1).NewElementIdEx();
                                if (elId != ElementId.InvalidElementId)
                                {
                                    var interior = sh.Cells[i, j].Interior;
                                    var settings = new OverrideGraphicSettings();
                                    Autodesk.Revit.DB.Color color = Autodesk.Revit.DB.Color.InvalidColorValue;
                                    var cellColor = interior.Color;
                                    // A cell color with alpha 0 leaves the settings empty.
                                    // Applying empty settings removes the element's overrides in
                                    // the active view.
                                    if (cellColor.A != 0)
                                    {
                                        color = new Autodesk.Revit.DB.Color(cellColor.R, cellColor.G, cellColor.B);
                                        settings.SetProjectionLineColor(color);
                                        settings.SetCutLineColor(color);
                                        var patterns = GetFillPatterns(_controller.Doc);
                                        // The first fill pattern whose name contains Solid is used
                                        // for all four pattern slots. When there is none, only the
                                        // colors are set.
                                        int index = patterns.FindIndex(o => o.Name.Contains("Solid"));
                                        settings.SetPatternColor(color);
                                        if (index >= 0)
                                            settings.SetPattern(patterns[index].Id);
                                        settings.SetCutBackgroundPatternColor(color);
                                        if (index >= 0)
                                            settings.SetCutBackgroundPatternId(patterns[index].Id);
                                        settings.SetSurfaceForegroundPatternColor(color);
                                        if (index >= 0)
                                            settings.SetSurfaceForegroundPatternId(patterns[index].Id);
                                        settings.SetSurfaceBackgroundPatternColor(color);
                                        if (index >= 0)
                                            settings.SetSurfaceBackgroundPatternId(patterns[index].Id);
                                    }

                                    _doc.ActiveView.SetElementOverrides(elId, settings);
                                }
                            }
                            else
                            {
                                // The same rule as for project information applies: a value is
                                // written only when it differs and the parameter is writable, and
                                // ElementId values go to SetElementIdParameter.
                                var prm = el.GetParameterFromId(cat, param);
                                if (prm != null)
                                {
                                    string valueString = prm.ParseParameter(_doc, true);
                                    if (!newParamValue.IsLike(valueString) && !prm.IsReadOnly)
                                    {
                                        if (prm.StorageType == StorageType.ElementId)
                                        {
                                            _controller.SetElementIdParameter(el, prm, newParamValue, sh.Cells[i, j]);
                                        }
                                        else
                                        {
                                            try
                                            {
                                                prm.SetParameterValue(newParamValue, _controller.Pud.DecimalSymbol);
                                                _controller.MarkCell(sh.Cells[i, j], Colors.Green, true);
                                            }
                                            catch (Exception ex)
                                            {
                                                _controller.Logs.Add(new LogModel(ex.Message, LogLevel.Error));
                                                _controller.MarkCell(sh.Cells[i, j], Colors.Red, true);
                                            }
                                        }
                                    }
                                }
                            }

                            j++;
                            GetRow(sh, j, i, out cat, out newParamValue, out param);
                        }

                        // The move happens once per element, after all its columns have been read,
                        // and never for NEW rows.
                        if (loc != null && applyLocation && !elid.IsEqualTo("NEW"))
                        {
                            if (transformed)
                            {
                                try
                                {
                                    double subXcomp, subYcomp, subZcomp;
                                    // Converts the three cell texts to internal units inside
                                    // another rolled-back sub-transaction.
                                    using (var t = new MySubTransaction(_controller.Pud.GetDocument()))
                                    {
                                        t.Start("Set Tmp Length");

                                        // A row without a Location.Z column leaves zComp empty,
                                        // and it is then read as 0.
                                        if (zComp.IsEmpty())
                                        {
                                            zComp = "0";
                                        }

                                        _controller.Pud.GetProjectLength(xComp, yComp, zComp,
                                            out subXcomp, out subYcomp, out subZcomp);

                                        t.RollBack();
                                    }

                                    var newPos = new XYZ(subXcomp, subYcomp, subZcomp);
                                    // A LocationPoint gets the new point directly. A viewport is
                                    // moved by the difference from its old top-left point.
                                    if (lp != null)
                                    {
                                        lp.Point = newPos;
                                    }
                                    else
                                    {
                                        el.MoveElement(_controller.Doc, newPos - loc);
                                    }

                                    // Each recorded Location cell is marked green after a
                                    // successful move, or red with a log entry if the conversion
                                    // or the move throws.
                                    if (loc_x_col > -1 && loc_x_row > -1)
                                    {
                                        _controller.MarkCell(sh.Cells[loc_x_row, loc_x_col], Colors.Green, true);
                                    }

                                    if (loc_y_col > -1 && loc_y_row > -1)
                                    {
                                        _controller.MarkCell(sh.Cells[loc_y_row, loc_y_col], Colors.Green, true);
                                    }

                                    if (loc_z_col > -1 && loc_z_row > -1)
                                    {
                                        _controller.MarkCell(sh.Cells[loc_z_row, loc_z_col], Colors.Green, true);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    _controller.Logs.Add(new LogModel(ex.Message, LogLevel.Error));
                                    if (loc_x_col > -1 && loc_x_row > -1)
                                    {
                                        _controller.MarkCell(sh.Cells[loc_x_row, loc_x_col], Colors.Red, true);
                                    }

                                    if (loc_y_col > -1 && loc_y_row > -1)
                                    {
                                        _controller.MarkCell(sh.Cells[loc_y_row, loc_y_col], Colors.Red, true);
                                    }

                                    if (loc_z_col > -1 && loc_z_row > -1)
                                    {
                                        _controller.MarkCell(sh.Cells[loc_z_row, loc_z_col], Colors.Red, true);
                                    }
                                }
                            }
                        }
                    }
                    else if (el.GroupId != ElementId.InvalidElementId)
                    {
                        // An element inside a group is not changed, and its ID cell is marked
                        // orange.
                        _controller.MarkCell(sh.Cells[i, 0], Colors.Orange, true);
                    }
                }

                i++;
            }
        }
                
        /// <summary>
        /// Applies a wall-type sheet. Cell [1,1] holds the wall type's id or NEW, cell [2,1] holds
        /// the name for a new type, and each row after BIMQLController.STRUCTURE_ROW holds one
        /// layer until the function column is empty. The layers replace the type's compound
        /// structure, with the core boundaries and the structural material taken from flag columns.
        /// </summary>
        void ApplyWallStructure(IWorksheet sh)
        {
            string sheetName = string.Empty;
            // Any exception is caught and discarded, so this method marks no cells and writes no
            // log. Changes made before the exception stay in place.
            try
            {
                int i = 3;
                string elementId = ReadCell(sh.Cells[1, 1]);
                if (elementId.Length > 0)
                {
                    sheetName = ReadCell(sh.Cells[2, 1]);
                    WallType entType = null;
                    if (elementId.IsEqualTo("NEW"))
                    {
                        // A NEW type is a duplicate of the first basic wall type, named from
                        // [2,1]. If no basic wall type exists, FirstOrDefault yields null and the
                        // resulting exception ends the method.
                        entType = _controller.Doc.GetWallTypes().Where(x => x.Kind == WallKind.Basic).
                            FirstOrDefault().Duplicate(sheetName) as WallType;
                    }
                    else
                    {

                        var assemblyId = ElementId.InvalidElementId;
                        // An id that does not parse, or that names something other than a
                        // WallType, leaves entType null and nothing is applied.
                        if (elementId.TryParseFix(out assemblyId))
                        {
                            entType = _controller.Doc.GetById(assemblyId) as WallType;
                        }
                    }

                    if (entType == null)
                    {
                        return;
                    }

                    var newStructure = new List<CompoundStructureLayer>();
                    if (entType != null)
                    {
                        int structuralMaterialIndex = -1;

                        int j = 1;
                        int numberOfShellLayers = 0;
                        int startIndexToStartCountingLayers = 0;
                        int endIndexToStartCountingLayers = 0;
                        i = BIMQLController.STRUCTURE_ROW;
                        i++;
                        string cat = ReadCell(sh.Cells[i, BIMQLController.FUNCTION_COLUMN]);
                        while (cat.Length > 0)
                        {
                            string material = ReadCell(sh.Cells[i, BIMQLController.MATERIAL_COLUMN]);
                            string lthstr = ReadCell(sh.Cells[i, BIMQLController.THICKNESS_COLUMN]);
                            string coreLayer = ReadCell(sh.Cells[i, BIMQLController.CORE_COLUMN]);
                            string cap = ReadCell(sh.Cells[i, BIMQLController.WRAPS_COLUMN]);
                            string structural = ReadCell(sh.Cells[i, BIMQLController.STRUCT_MATERIAL_COLUMN]);
                            string variable = ReadCell(sh.Cells[i, BIMQLController.VARIABLE_COLUMN]);
                            MaterialFunctionAssignment materialFunctionAssigment;
                            // A function name that does not parse leaves the enum's default value.
                            System.Enum.TryParse(cat, out materialFunctionAssigment);
                            double thickness = _controller.GetApiLength(lthstr);
                            var matId = ElementId.InvalidElementId;
                            // A material name that GetMaterial does not find gives the layer an
                            // invalid material id.
                            var material1 = _controller.GetMaterial(material);
                            if (material1 != null)
                            {
                                matId = material1.Id;
                            }
                            var layer = new CompoundStructureLayer()
                            {
                                Function = materialFunctionAssigment,
                                Width = thickness,
                                MaterialId = matId,
                                LayerCapFlag = cap.ToBoolean(),
                            };

                            // j counts layers from 1 and is always one more than the list count
                            // here, so Insert at j - 1 appends in sheet order.
                            newStructure.Insert(j - 1, layer);

                            // The core starts at the first layer flagged as core and ends before
                            // the first non-core layer after it. Later core flags are ignored once
                            // both indexes are set.
                            if (coreLayer.ToBoolean() && startIndexToStartCountingLayers == 0)
                            {
                                startIndexToStartCountingLayers = j;
                            }
                            else if (startIndexToStartCountingLayers > 0 &&
                                !coreLayer.ToBoolean() && endIndexToStartCountingLayers == 0)
                            {
                                endIndexToStartCountingLayers = j;
                            }

                            // Only the first layer flagged structural counts. Its 1-based number
                            // is stored 0-based below.
                            if (structuralMaterialIndex == -1 && structural.ToBoolean())
                            {
                                structuralMaterialIndex = j;
                            }

                            i++;
                            j++;
                            cat = ReadCell(sh.Cells[i, BIMQLController.FUNCTION_COLUMN]);
                        }

                        var cst = CompoundStructure.CreateSimpleCompoundStructure(newStructure);
                        if (structuralMaterialIndex >= 0)
                        {
                            cst.StructuralMaterialIndex = structuralMaterialIndex - 1;
                        }

                        // Layers before the core become interior shell layers, and those from the
                        // end index on become exterior ones. For example, five layers with core
                        // flags on layers 2 and 3 give start 2 and end 4, so there is one interior
                        // shell layer and 5 - 3 = 2 exterior ones. If the core runs to the last
                        // layer, end stays 0 and the exterior count is not set.
                        if (newStructure.Count > 1 && startIndexToStartCountingLayers > 0)
                        {
                            cst.SetNumberOfShellLayers(ShellLayerType.Interior, startIndexToStartCountingLayers - 1);

                            if (startIndexToStartCountingLayers < endIndexToStartCountingLayers)
                            {
                                cst.SetNumberOfShellLayers(ShellLayerType.Exterior, newStructure.Count - (endIndexToStartCountingLayers - 1));
                            }
                        }

                        entType.SetCompoundStructure(cst);
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        
        /// <summary>
        /// Applies a type sheet. Each row from index 3 resolves to type elements through GetType;
        /// column 1 holds the family name, column 2 the type name, and parameters follow from
        /// column 3.
        /// </summary>
        void ApplyType(IWorksheet sh)
        {
            int queryRowOffset = 3;
            string eltype = this.ReadCell(sh.Cells[queryRowOffset, 0]);
            while (eltype.Length > 0)
            {
                eltype = this.ReadCell(sh.Cells[queryRowOffset, 0]);
                int qco = 3;
                foreach (Element element in GetType(sh, eltype, queryRowOffset))
                {
                    string cat;
                    string paramValue;
                    string param;
                    this.GetRow(sh, qco, queryRowOffset, out cat, out paramValue, out param);
                    if (element != null)
                    {
                        // A FamilySymbol's family is renamed when column 1 differs from its
                        // current name.
                        string familyName = this.ReadCell(sh.Cells[queryRowOffset, 1]);
                        FamilySymbol familySymbol = element as FamilySymbol;
                        if (familySymbol != null && familyName != familySymbol.Family.Name)
                        {
                            familySymbol.Family.Name = familyName;
                        }

                        // The type is renamed to the text in column 2. The result is marked on the
                        // cell in column 3, the first parameter column, and a failure also adds a
                        // warning to the log.
                        string text = this.ReadCell(sh.Cells[queryRowOffset, 2]);
                        try
                        {
                            element.Name = text;
                            this._controller.MarkCell(sh.Cells[queryRowOffset, qco], Colors.Green, true);
                        }
                        catch
                        {
                            this._controller.Logs.Add(new LogModel(string.Format(Locale._T("Type {0} for family {1} does not exist."), text, familyName), LogLevel.Warning));
                            this._controller.MarkCell(sh.Cells[queryRowOffset, qco], Colors.Red, true);
                        }

                        while (cat.Length > 0)
                        {
                            Parameter parameterFromId = element.GetParameterFromId(cat, param);
                            if (parameterFromId != null)
                            {
                                string text2 = parameterFromId.ParseParameter(this._doc, true);
                                if (!paramValue.IsLike(text2))
                                {
                                    // Material parameters take a material name. An empty cell
                                    // clears the material with an invalid id. A name not found in
                                    // _controller.Materials throws on the null result, which is
                                    // logged and marks the cell red.
                                    if (parameterFromId.StorageType == StorageType.ElementId && parameterFromId.Definition.IsMaterial() && !parameterFromId.IsReadOnly)
                                    {
                                        try
                                        {
                                            var id = ElementId.InvalidElementId;
                                            if (paramValue.Length > 0)
                                            {
                                                id = _controller.Materials.Where(o => o.Name.IsEqualTo(paramValue)).FirstOrDefault().Id;
                                            }

                                            if (id != null)
                                            {
                                                parameterFromId.Set(id);
                                                _controller.MarkCell(sh.Cells[queryRowOffset, qco], Colors.Green, true);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            _controller.Logs.Add(new LogModel(ex.Message, LogLevel.Error));
                                            _controller.MarkCell(sh.Cells[queryRowOffset, qco], Colors.Red, true);
                                        }
                                    }
                                    else if (parameterFromId.StorageType == StorageType.ElementId && !parameterFromId.IsReadOnly)
                                    {
                                        try
                                        {
                                            // Other ElementId parameters go through
                                            // SetElementIdParameter. Every branch skips read-only
                                            // parameters.
                                            _controller.SetElementIdParameter(element, parameterFromId, paramValue, sh.Cells[queryRowOffset, qco]);
                                        }
                                        catch (Exception ex)
                                        {
                                            _controller.Logs.Add(new LogModel(ex.Message, LogLevel.Error));
                                            _controller.MarkCell(sh.Cells[queryRowOffset, qco], Colors.Red, true);
                                        }
                                    }
                                    else if (!parameterFromId.IsReadOnly)
                                    {
                                        try
                                        {
                                            parameterFromId.SetParameterValue(paramValue, _controller.Pud.DecimalSymbol);
                                            _controller.MarkCell(sh.Cells[queryRowOffset, qco], Colors.Green, true);
                                        }
                                        catch (Exception ex)
                                        {
                                            _controller.Logs.Add(new LogModel(ex.Message, LogLevel.Error));
                                            _controller.MarkCell(sh.Cells[queryRowOffset, qco], Colors.Red, true);
                                        }
                                    }
                                }
                            }

                            qco++;
                            this.GetRow(sh, qco, queryRowOffset, out cat, out paramValue, out param);
                        }
                    }
                }

                queryRowOffset++;
            }
        }


        

        /// <summary>
        /// Applies this sheet to each schedule in _controller.Schedules whose sheet name matches
        /// it. If the controller reports a matching schedule as read-only, a warning is shown
        /// instead.
        /// </summary>
        void ApplySchedule(IWorksheet sh)
        {
            foreach (var sch_ in this._controller.Schedules)
            {
                string schedName = sch_.Value.Name;
                ViewSchedule sch = sch_.Value as ViewSchedule;

                // The sheet's name is compared with IsEqualTo against the name GetSheetName
                // derives for the schedule.
                string sheetName = this.GetSheetName(schedName, "Schedule");
                if (sh.Name.IsEqualTo(sheetName))
                {
                    if (!this._controller.IsScheduleReadOnly(schedName))
                    {
                        this.ApplyScheduleInstance(sch, sh);
                    }
                    else
                    {
                        Messages.ShowWarning(string.Format("Schedule is read only: Itemize every instance is disabled for schedule {0}.".Translate(), schedName), null);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a PBI sheet, whose layout starts higher than the instance sheet: the ID header
        /// is at [0,0], and data rows and columns both start at index 1, read through GetPbiRow. It
        /// handles BIMColorCode columns and parameters the same way as ApplyInstance, but never
        /// moves elements and does not check for groups.
        /// </summary>
        void ApplyPBI(IWorksheet sh)
        {
            string header = ReadCell(sh.Cells[0, 0]);
            if (string.IsNullOrEmpty(header) || !header.IsEqualTo("ID"))
            {
                return;
            }

            int queryRowOffset = 1;
            string elid = ReadCell(sh.Cells[queryRowOffset, 0]);
            while (elid.Length > 0)
            {
                elid = ReadCell(sh.Cells[queryRowOffset, 0]);

                int j = 1;
                // applyLocation is passed as false here. An empty result skips the row.
                var els = GetInstance(sh, elid, queryRowOffset, false);
                if (els.Count > 0)
                {
                    foreach (Element el in els)
                    {
                        string cat;
                        string param, newParamValue;
                        GetPbiRow(sh, j, queryRowOffset, out cat, out newParamValue, out param);

                        if (el != null)
                        {
                            while (cat.Length > 0)
                            {
                                if (cat.Contains("BIMColorCode"))
                                {
                                    var elId = elid.ToInt(-1).NewElementIdEx();
                                    if (elId != ElementId.InvalidElementId)
                                    {
                                        var interior = sh.Cells[queryRowOffset, j].Interior;
                                        var settings = new OverrideGraphicSettings();
                                        Autodesk.Revit.DB.Color color = Autodesk.Revit.DB.Color.InvalidColorValue;
                                        var cellColor = interior.Color;
                                        if (cellColor.A != 0)
                                        {
                                            color = new Autodesk.Revit.DB.Color(cellColor.R, cellColor.G, cellColor.B);
                                            settings.SetProjectionLineColor(color);
                                            settings.SetCutLineColor(color);
                                            var patterns = GetFillPatterns(_controller.Doc);
                                            int index = patterns.FindIndex(o => o.Name.Contains("Solid"));
                                            settings.SetPatternColor(color);
                                            if (index >= 0)
                                                settings.SetPattern(patterns[index].Id);
                                            settings.SetCutBackgroundPatternColor(color);
                                            if (index >= 0)
                                                settings.SetCutBackgroundPatternId(patterns[index].Id);
                                            settings.SetSurfaceForegroundPatternColor(color);
                                            if (index >= 0)
                                                settings.SetSurfaceForegroundPatternId(patterns[index].Id);
                                            settings.SetSurfaceBackgroundPatternColor(color);
                                            if (index >= 0)
                                                settings.SetSurfaceBackgroundPatternId(patterns[index].Id);
                                        }

                                        _doc.ActiveView.SetElementOverrides(elId, settings);
                                    }
                                }
                                else
                                {
                                    var prm = el.GetParameterFromId(cat, param);
                                    if (prm == null)
                                    {
                                        // A parameter missing on the instance is looked up by name
                                        // on its type, so type values can be edited from the same
                                        // row.
                                        var typ = _controller.Doc.GetById(el.GetTypeId());
                                        if (typ != null)
                                        {
                                            prm = typ.GetParameterByName(cat);
                                        }
                                    }

                                    if (prm != null)
                                    {
                                        string valueString = prm.ParseParameter(_doc, true);
                                        if (!newParamValue.IsLike(valueString) && !prm.IsReadOnly)
                                        {
                                            if (prm.StorageType == StorageType.ElementId)
                                            {
                                                _controller.SetElementIdParameter(el, prm, newParamValue, sh.Cells[queryRowOffset, j]);
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // SetParameterValue returns whether it wrote
                                                    // anything. Only a true result marks the cell green;
                                                    // a false one leaves the cell unmarked.
                                                    if (prm.SetParameterValue(newParamValue, _controller.Pud.DecimalSymbol))
                                                    {
                                                        _controller.MarkCell(sh.Cells[queryRowOffset, j], Colors.Green, true);
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    _controller.Logs.Add(new LogModel(ex.Message, LogLevel.Error));
                                                    _controller.MarkCell(sh.Cells[queryRowOffset, j], Colors.Red, true);
                                                }
                                            }
                                        }
                                    }
                                }

                                j++;
                                GetPbiRow(sh, j, queryRowOffset, out cat, out newParamValue, out param);
                            }
                        }
                    }
                }

                
                queryRowOffset++;
            }
        }

        /// <summary>
        /// Writes the sheet into a schedule's header and body sections through ApplySectionData, in
        /// at most two passes. The first pass passes false for the flag only when the schedule is a
        /// key schedule. A second pass, with true, runs only when the body section reports locked.
        /// </summary>
        void ApplyScheduleInstance(ViewSchedule sch, IWorksheet sh)
        {
            bool locked = false;
            bool showMsg = false;
            try
            {
                for (int i = 0; i < 2; i++)
                {
                    // hco carries on from header to body. sco restarts at 0 for the body, and the
                    // header's final sco is handed over as oldsco.
                    var hco = 0;
                    var sco = 0;
                    var oldsco = 0;

                    ApplySectionData(ref hco, ref sco, oldsco, SectionType.Header, sh, sch, i == 1 || !sch.IsKeySchedule(), out locked);
                    oldsco = sco;
                    sco = 0;
                    // Only the locked value from the body call decides whether another pass runs,
                    // because it overwrites the header's value.
                    ApplySectionData(ref hco, ref sco, oldsco, SectionType.Body, sh, sch, i == 1 || !sch.IsKeySchedule(), out locked);

                    if (!locked)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and ends the schedule update.
                _controller.Logs.Add(new LogModel(ex.Message, LogLevel.Error));
            }

            if (showMsg)
            {
                Messages.ShowInfo("Limitation".Translate(), "Only changes to schedule headers and Schedule Key tables will be applied.".Translate());
            }
        }
    }
    
}
