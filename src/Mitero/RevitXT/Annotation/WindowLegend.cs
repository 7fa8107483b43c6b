/*
 * Builds a legend of one element category inside a Revit legend view. The constructor collects
 * either the placed elements or the loaded family types of that category. It also gathers their
 * distinct type and instance parameters, plus three fixed family/type properties, into
 * LegendListViewItems for the caller to pick from. After the caller sets FamilyName,
 * SelectedLegendItems, SortColumn and the layout flags, CreateLegend prepares the view and keeps
 * one legend component as a template. It then places a header row and one row per element or per
 * family-and-type group, each a copied component paired with an annotation row. The template is
 * deleted afterwards and the view zoomed to fit.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Instance = Mitero.RevitXT.Library.Properties.Instance;

namespace Mitero.RevitXT.Annotation
{
    using Geometry = Mitero.RevitXT.Library.Geometry;
    /// <summary>
    /// Holds the collected elements and the view, document and unit context that the collection
    /// step and the row-building steps share.
    /// </summary>
    internal class WindowLegend
    {
        /// <summary>
        /// The UI application is kept for the dialog event subscription in GetFamily and for the
        /// final zoom.
        /// </summary>
        UIApplication _uiapp;
        Document _doc;
        Autodesk.Revit.ApplicationServices.Application _app;
        /// <summary>
        /// Converts lengths between the project's display unit and the API's internal unit; every
        /// size and offset below passes through it.
        /// </summary>
        ProjectUnitData _pud;
        Autodesk.Revit.DB.View _legendView;
        BuiltInCategory _legendElementType;
        /// <summary>
        /// Set by FindLegendComponent, copied once per row in CreateRows, and deleted at the end of
        /// CreateRows.
        /// </summary>
        Element _baseLegendComponent;

        /// <summary>
        /// Filled once by GetAllInstances during construction; CreateRows sorts and groups it, and
        /// ItemCount reports its size.
        /// </summary>
        List<Instance> _windows = new List<Instance>();

        public string FamilyName { get; set; }
        public bool IsHorizontalLegend { get; set; }
        public bool GroupSimilar { get; set; }
        public bool SortAscending { get; set; }
        /// <summary>
        /// Written to the template legend component before it is copied, so every copied component
        /// inherits it.
        /// </summary>
        public int ViewDirection { get; set; }
        public ProgressBar ProgressBar { get; set; }
        /// <summary>
        /// Columns the caller can choose from; when anything was collected, the first three are the
        /// Family, Type and Family and Type properties, followed by parameters deduplicated by
        /// ComparisonString.
        /// </summary>
        public List<LegendListViewItem> LegendListViewItems { get; set; }
        public LegendListViewItem SortColumn { get; set; }
        /// <summary>
        /// The order of this list fixes which value lands in Column1, Column2 and so on; it must be
        /// set before CreateLegend because CreateRows and CreateHeader enumerate it.
        /// </summary>
        public List<LegendListViewItem> SelectedLegendItems { get; set; }
        public bool IncludeUnplacedObjects { get; set; }

        public int ItemCount
        {
            get { return _windows.Count; }
        }

        /// <summary>
        /// Padding in project length units, added to each component's height and width and used,
        /// halved, to drop a component below its row's location point.
        /// </summary>
        private double LegendOffset { get; set; }

        public WindowLegend(UIApplication app, Autodesk.Revit.DB.View legendView, BuiltInCategory legendElementType, bool includeUnplacedObjects)
        {
            this._uiapp = app;
            this._doc = app.ActiveUIDocument.Document;
            this._app = app.Application;
            this._legendView = legendView;
            this._pud = new ProjectUnitData(this._doc.MyUnits(), null);
            this.LegendListViewItems = new List<LegendListViewItem>();
            this.IncludeUnplacedObjects = includeUnplacedObjects;
            this.IsHorizontalLegend = false;
            this.GroupSimilar = false;
            this.SortAscending = true;
            // Defaults give a vertical, ungrouped, ascending legend.
            this.ViewDirection = -7;

            // 400 millimetres expressed in the project's length unit: it stays 400 when the
            // project uses millimetres and becomes 0.4 when it uses metres.
            this.LegendOffset = this._pud.Convert(UnitTypeId.Millimeters, this._pud.ProjectUnitObj.GetFormatOptions(SpecTypeId.Length).GetUnitTypeId(), 400);
            this._legendElementType = legendElementType;
            // Collection happens here, once; changing IncludeUnplacedObjects afterwards does not
            // re-collect, though GetLegendProperty still reads the flag.
            this.GetAllInstances();
        }

        /// <summary>
        /// The comparisons list is shared across all elements, so a parameter met on several
        /// elements is offered only once; it stays in the position of its first sighting.
        /// </summary>
        private void GetAllInstances()
        {
            List<string> comparisons = new List<string>();

            if (this.IncludeUnplacedObjects) // Brings symbols
            {
                var collector = Selection.GetFamilies(_doc, new BuiltInCategory[] { this._legendElementType });
                // With nothing found, the method returns before the three fixed properties are
                // added, leaving LegendListViewItems empty.
                if (collector.Count == 0)
                    return;

                this.AddProperty("Family");
                this.AddProperty("Type");
                this.AddProperty("Family and Type");

                foreach (Element el in collector) // Filtering out system families
                {
                    Instance inst = new Instance(el);
                    if (inst == null)
                        continue;

                    // Only entries that expose a family symbol or a family type are kept; the rest
                    // are not added to _windows.
                    if (inst.FamilySymbolEntity != null || inst.FamilyTypeEntity != null)   // Family Symbols
                    {
                        this._windows.Add(inst);
                        // In this mode only type parameters are offered, since the collected
                        // entries are not placed instances.
                        foreach (Autodesk.Revit.DB.Parameter par in inst.GetSymbolParameters())
                        {
                            LegendParameter parameter = new LegendParameter
                            {
                                Parameter = par,
                                IsParameter = true,
                                IsInstance = false
                            };

                            if (!comparisons.Contains(parameter.ComparisonString))
                            {
                                comparisons.Add(parameter.ComparisonString);
                                this.LegendListViewItems.Add(new LegendListViewItem(parameter, false));
                            }
                        }
                    }
                }
            }
            else
            {
                // Placed elements only; element types are excluded here, unlike the branch above.
                FilteredElementCollector collector = new FilteredElementCollector(this._doc).WhereElementIsNotElementType();
                collector.OfCategory(this._legendElementType);
                if (collector.Count() == 0)
                    return;

                this.AddProperty("Family");
                this.AddProperty("Type");
                this.AddProperty("Family and Type");

                foreach (Element el in collector)
                {
                    Instance inst = new Instance(el);
                    bool valid = inst.IsInitialized;
                    // Every collected element is kept, without the symbol/type filter used for the
                    // unplaced branch.
                    this._windows.Add(inst);
                    foreach (Autodesk.Revit.DB.Parameter par in inst.GetSymbolParameters())
                    {
                        LegendParameter parameter = new LegendParameter
                        {
                            Parameter = par,
                            IsParameter = true,
                            IsInstance = false
                        };

                        if (!comparisons.Contains(parameter.ComparisonString))
                        {
                            comparisons.Add(parameter.ComparisonString);
                            this.LegendListViewItems.Add(new LegendListViewItem(parameter, false));
                        }
                    }
                    // Instance parameters are flagged IsInstance so GetLegendProperty reads them
                    // from the element itself. One whose ComparisonString matches an already
                    // recorded type parameter is not added again.
                    foreach (Autodesk.Revit.DB.Parameter par in inst.GetInstanceParameters())
                    {
                        LegendParameter parameter = new LegendParameter
                        {
                            Parameter = par,
                            IsParameter = true,
                            IsInstance = true
                        };

                        if (!comparisons.Contains(parameter.ComparisonString))
                        {
                            comparisons.Add(parameter.ComparisonString);
                            this.LegendListViewItems.Add(new LegendListViewItem(parameter, true));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a non-parameter column that GetLegendProperty and GetLegendHeader resolve by its
        /// PropertyName.
        /// </summary>
        private void AddProperty(string propertyName)
        {
            LegendParameter parameter = new LegendParameter
            {
                PropertyName = propertyName,
                IsParameter = false,
                IsInstance = false
            };

            this.LegendListViewItems.Add(new LegendListViewItem(parameter, false));
        }

        /// <summary>
        /// SetupView works on the stored legend view, while FindLegendComponent and CreateRows work
        /// on the document's active view. Rows are built only when a legend component was found
        /// there.
        /// </summary>
        public void CreateLegend()
        {
            this.SetupView();

            if (this.FindLegendComponent())
                this.CreateRows();
        }

        private void SetupView()
        {
            // Detail level and display style are set only when no view template controls the view,
            // since a template would govern them.
            if (_legendView.ViewTemplateId == ElementId.InvalidElementId)
            {
                _legendView.set_Parameter(new Mitero_Parameter(ViewInstance.pDetailLevel), (int)ViewDetailLevel.Fine);
                _legendView.set_Parameter(new Mitero_Parameter(ViewInstance.pViewStyle), (int)DisplayStyle.ShadingWithEdges);
            }
        }

        /// <summary>
        /// Walks every element of the active view. The first legend component becomes the template
        /// and gets ViewDirection written to it; every other element, including any further legend
        /// components, is deleted, and deletion failures are ignored. The clearing happens even
        /// when no component is found and false is returned.
        /// </summary>
        private bool FindLegendComponent()
        {
            bool findComponent = false;
            foreach (Element e in this._doc.ActiveView.Elements())
            {
                if (e != null)
                {
                    if (!findComponent && e.IsCategory(BuiltInCategory.OST_LegendComponents))
                    {
                        this._baseLegendComponent = e;
                        if (_baseLegendComponent != null)
                            this._baseLegendComponent.set_Parameter(Mitero_Parameters.WINDOW_LEGEND_VIEW_DIRECTION, this.ViewDirection);
                        findComponent = (this._baseLegendComponent != null);
                    }
                    else
                    {
                        try
                        {
                            this._doc.DeleteElement(e);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return findComponent;
        }

        /// <summary>
        /// Sorts and groups the collected elements, loads the row family, places the header, and
        /// then builds one component-plus-row pair per group, advancing the insertion point after
        /// each row.
        /// </summary>
        private void CreateRows()
        {
            List <LegendData> rows = new List <LegendData>();
            XYZ insPoint = new XYZ(0, 0, 0);
            Autodesk.Revit.DB.Family rowFamily;
            AnnotationSymbolType rowSymbol;
            double maxParameterRowWidth = 0;
            double maxParameterRowHeight = 0;

            IEnumerable <Instance> uniqueWindows;
            // Sorting uses the string form of each element's SortColumn value, so SortColumn must
            // be set before this runs.
            if (this.SortAscending)
                uniqueWindows = this._windows.OrderBy(w => this.GetLegendProperty(w, this.SortColumn).ToString(), new NaturalSortComparer <string>(true));
            else
                uniqueWindows = this._windows.OrderByDescending(w => this.GetLegendProperty(w, this.SortColumn).ToString(), new NaturalSortComparer <string>(true));

            // With GroupSimilar, elements sharing a family-and-type string collapse into one row;
            // otherwise the element id is the key, so each group holds one element. Groups keep
            // the order of their first member in the sorted sequence.
            IEnumerable <IGrouping <string, Instance>> windowGroups;
            if (this.GroupSimilar)
                windowGroups = uniqueWindows.GroupBy(w => w.FamilyAndType);
            else
                windowGroups = uniqueWindows.GroupBy(w => w.Ent.Id.ToString());

            // Maximum is the number of elements, while the loop below advances Value once per
            // group.
            if (this.ProgressBar != null)
                this.ProgressBar.Maximum = uniqueWindows.Count();

            // The family is looked up by FamilyName, or loaded from "Generic Annotations\" +
            // FamilyName + ".rfa" under the support path. If the family or its first symbol is
            // missing, nothing is placed, although FindLegendComponent has already cleared the
            // view.
            rowFamily = this.GetFamily(this.GetRowFamilyName(), this.GetRowFamilyFolder() + this.GetRowFamilyName() + ".rfa");
            if (rowFamily == null)
                return;

            rowSymbol = this.GetDefaultSymbol(rowFamily);
            if (rowSymbol == null)
                return;

            // Adding Header.
            insPoint = this.CreateHeader(insPoint, rowSymbol, ref rows);

            foreach (IGrouping <string, Instance> g in windowGroups)
            {
                if (this.ProgressBar != null)
                    this.ProgressBar.Value += 1;

                // The first member stands for the whole group: its symbol drives the component and
                // its values fill the columns.
                Instance firstGroupInstance = g.ToList()[0];
                Element component = Geometry.Copy(this._doc, this._baseLegendComponent, insPoint);
                ElementId symbolId = firstGroupInstance.SymbolId;
                // Switching the copied component to the group's type is what makes it draw that
                // element.
                component.set_Parameter(Mitero_Parameters.WINDOW_LEGEND_COMPONENT_TYPE, symbolId);
                component.UpdateGraphics(this._doc);

                // These sizes include LegendOffset and feed the row sizing below.
                double wh = GetLegendHeight(component, firstGroupInstance.Ent);

                double ww = GetLegendWidth(component, firstGroupInstance.Ent);

                // setting placed family parameter
                AnnotationSymbol tableData = this._doc.ActiveView.PlaceAnnotationSymbol(insPoint, rowSymbol);
                int i = 0;
                foreach (LegendListViewItem dataItem in this.SelectedLegendItems)
                {
                    i++;
                    string parameterVal = GetLegendProperty(firstGroupInstance, dataItem).ToString();
                    // The row family must define Column1 up to ColumnN for N selected items,
                    // matching the header's numbering.
                    tableData.set_Parameter("Column" + i.ToString(), parameterVal);
                }
                // The count column shows the group size, for example 3 when three elements share a
                // family and type under GroupSimilar.
                tableData.set_Parameter(Mitero_Parameters.WINDOW_LEGEND_COUNT, g.ToList().Count.ToString());
                tableData.set_Parameter("Symbol", "");
                tableData.UpdateGraphics(this._doc);

                // Vertical layout records the tallest component so far and sets this row's width;
                // horizontal layout records the widest and sets this row's height.
                this.SetOrGetRowHeight(ref maxParameterRowHeight, ref maxParameterRowWidth, ref wh, ref ww, tableData);

                if (!this.IsHorizontalLegend)
                {
                    tableData.UpdateGraphics(this._doc);
                    BoundingBoxXYZ rowBox = tableData.get_BoundingBox(this._doc.ActiveView);
                    // Shifts the row by insPoint minus its box minimum, so the row's lower-left
                    // corner lands on the insertion point.
                    tableData.MoveElementX(this._doc, insPoint - rowBox.Min);
                }

                rows.Add(new LegendData(tableData, component));

                // The document is regenerated so the bounding boxes read next reflect the moves
                // and parameter changes above.
                this._doc.RegenerateDocument();

                XYZ componentPt = this.LegendControlPoint(component);
                XYZ align = this.LegendAlignPoint(tableData);

                // When the component has no bounding box, the move vector becomes zero and the
                // component stays where it was copied.
                if (componentPt == null)
                    componentPt = align;
                // Moves the component so the top centre of its box sits at the row's align point.
                component.MoveElement(this._doc, align - componentPt);

                rowSymbol.UpdateGraphics(this._doc);

                BoundingBoxXYZ box = rowSymbol.get_BoundingBox(this._doc.ActiveView);
                if (this.IsHorizontalLegend)
                {
                    // In horizontal layout the row is re-sized when the box read from the row type
                    // is taller than the component's padded height.
                    double legendHeight = this._pud.ConvertLengthToAPI(this.GetLegendHeight(component, firstGroupInstance.Ent));
                    if (box.get_DY() > legendHeight)
                    {
                        this.SetOrGetRowHeight(ref maxParameterRowHeight, ref maxParameterRowWidth, ref wh, ref ww, tableData);
                        this._doc.RegenerateDocument();
                        rowSymbol.UpdateGraphics(this._doc);
                        box = rowSymbol.get_BoundingBox(this._doc.ActiveView);
                    }
                }
                tableData.UpdateGraphics(this._doc);
                box = tableData.get_BoundingBox(this._doc.ActiveView);
                // The next row starts at this row's bottom edge when horizontal, or at its right
                // edge when vertical.
                if (this.IsHorizontalLegend)
                    insPoint = new XYZ(insPoint.X, box.Min.Y, insPoint.Z);
                else
                    insPoint = new XYZ(box.Max.X, insPoint.Y, insPoint.Z);
            }

            // Vertical rows all receive the tallest component height, so the header and data rows
            // share one height. For example, component heights of 1.2 and 1.5 give every row 1.5.
            if (!this.IsHorizontalLegend)
            {
                double maxRowHeight = maxParameterRowHeight;
                foreach (var l in rows)
                    l.Row.set_Parameter(Mitero_Parameters.WINDOW_LEGEND_ROW_HEIGHT, maxRowHeight);
            }

            // The template is removed only after all copies have been made from it.
            this._doc.DeleteElement(this._baseLegendComponent);

            // center the view.
            Zoom.ToFit(this._uiapp.ActiveUIDocument);
        }

        /// <summary>
        /// Returns the larger of the component's height parameter (converted from internal units)
        /// and its drawn height divided by the view scale, plus the offset scaled the same way. At
        /// scale 50, a LegendOffset of 400 adds ConvertLengthToAPI(8).
        /// </summary>
        private double GetLegendHeight(Element legend, Element instance)
        {
            legend.UpdateGraphics(this._doc);
            // Pinned instances are not refreshed.
            if (!instance.Pinned)
                instance.UpdateGraphics(this._doc);

            double wheight = 0;

            Autodesk.Revit.DB.Parameter wh = legend.get_Parameter(Mitero_Parameters.WINDOW_LEGEND_HEIGHT);
            if (wh != null)
                wheight = this._pud.ConvertLengthFromAPI(wh.AsDouble());

            double snapHeight = legend.get_DY(this._doc.ActiveView) / this._doc.ActiveView.Scale;
            if (snapHeight > wheight)
                wheight = snapHeight;
            wheight += this._pud.ConvertLengthToAPI(this.LegendOffset / this._doc.ActiveView.Scale);

            return wheight;
        }

        /// <summary>
        /// Same rule as GetLegendHeight, using the width parameter and the horizontal extent.
        /// </summary>
        private double GetLegendWidth(Element legend, Element instance)
        {
            legend.UpdateGraphics(this._doc);
            if (!instance.Pinned)
                instance.UpdateGraphics(this._doc);

            double wwidth = 0;

            Autodesk.Revit.DB.Parameter ww = legend.get_Parameter(Mitero_Parameters.WINDOW_LEGEND_WIDTH);
            if (ww != null)
                wwidth = this._pud.ConvertLengthFromAPI(ww.AsDouble());

            double snapWidth = legend.get_DX(this._doc.ActiveView) / this._doc.ActiveView.Scale;
            if (snapWidth > wwidth)
                wwidth = snapWidth;
            wwidth += this._pud.ConvertLengthToAPI(this.LegendOffset / this._doc.ActiveView.Scale);

            return wwidth;
        }

        /// <summary>
        /// The caller's running maximum is updated only for the axis the rows stack along. The row
        /// size written is the larger of the passed component size and the row's own extent divided
        /// by scale. The return value is not used by either caller.
        /// </summary>
        private double SetOrGetRowHeight(ref double maxParameterRowHeight, ref double maxParameterRowWidth, ref double paramHeight, ref double paramWidth, AnnotationSymbol rowSymbol)
        {
            rowSymbol.UpdateGraphics(this._doc);

            if (!this.IsHorizontalLegend)
            {
                if (paramHeight > maxParameterRowHeight)
                    maxParameterRowHeight = paramHeight;
                double rowWidth = paramWidth;

                double snapWidth = ((Element)rowSymbol).get_DX(this._doc.ActiveView) / this._doc.ActiveView.Scale;
                if (snapWidth > rowWidth)
                    rowWidth = snapWidth;

                // In vertical layout each row gets its own width; the shared height is applied
                // later in CreateRows.
                rowSymbol.set_Parameter(Mitero_Parameters.WINDOW_LEGEND_ROW_WIDTH, rowWidth);
            }
            else
            {
                if (paramWidth > maxParameterRowWidth)
                    maxParameterRowWidth = paramWidth;
                double rowHeight = paramHeight;
                double snapHeight = ((Element)rowSymbol).get_DY(this._doc.ActiveView) / this._doc.ActiveView.Scale;
                if (snapHeight > rowHeight)
                    rowHeight = snapHeight;

                // In horizontal layout each row gets its own height, and the running maximum width
                // is tracked but never written to a row.
                rowSymbol.set_Parameter(Mitero_Parameters.WINDOW_LEGEND_ROW_HEIGHT, rowHeight);
            }

            return maxParameterRowHeight;
        }

        /// <summary>
        /// Returns the top centre of the element's box in the active view, or null when the element
        /// has no box there.
        /// </summary>
        private XYZ LegendControlPoint(Element legend)
        {
            legend.UpdateGraphics(this._doc);

            BoundingBoxXYZ box = legend.get_BoundingBox(this._doc.ActiveView);
            if (box == null)
                return null;

            return new XYZ(
                (box.Max.X + box.Min.X) / 2,
                box.Max.Y,
                box.Max.Z);
        }

        /// <summary>
        /// The target for the component's top centre. Horizontally it uses the row's location X;
        /// vertically it uses the centre of the row's box. In both cases Y sits half of
        /// LegendOffset below the row's location.
        /// </summary>
        private XYZ LegendAlignPoint(AnnotationSymbol dataRow)
        {
            LocationPoint rowLoc = dataRow.Location as LocationPoint;
            BoundingBoxXYZ box = ((Element)dataRow).get_BoundingBox(this._doc.ActiveView);

            XYZ align = null;
            if (this.IsHorizontalLegend)
                align = new XYZ(
                    rowLoc.Point.X,
                    rowLoc.Point.Y - this._pud.ConvertLengthToAPI(this.LegendOffset / 2),
                    rowLoc.Point.Z);
            else
                align = new XYZ(
                    (box.Min.X + box.Max.X) / 2,
                    rowLoc.Point.Y - this._pud.ConvertLengthToAPI(this.LegendOffset / 2),
                    rowLoc.Point.Z);

            return align;
        }

        /// <summary>
        /// Places the header row at the given point, fills it with translated column titles, sizes
        /// it, adds it to rows with no component, and returns the point where the first data row
        /// starts.
        /// </summary>
        private XYZ CreateHeader(XYZ insPoint, AnnotationSymbolType rowSymbol, ref List <LegendData> rows)
        {
            AnnotationSymbol tableData = this._doc.ActiveView.PlaceAnnotationSymbol(insPoint, rowSymbol);
            this._doc.Regenerate();
            tableData.UpdateGraphics(this._doc);

            int i = 0;
            Translations lang = new Mitero.Library.Translations();
            foreach (LegendListViewItem dataItem in this.SelectedLegendItems)
            {
                i++;
                string header = this.GetLegendHeader(dataItem);
                tableData.set_Parameter("Column" + i.ToString(), lang.GetTranslation(header));
            }
            // The header reuses the count and Symbol parameters that the data rows fill, but with
            // translated titles.
            tableData.set_Parameter(Mitero_Parameters.WINDOW_LEGEND_COUNT, lang.GetTranslation("Count"));
            tableData.set_Parameter("Symbol", lang.GetTranslation("Symbol"));
            // Marks this row as the header, distinct from data rows.
            tableData.set_Parameter("Is Header", 1);

            tableData.UpdateGraphics(this._doc);

            double prh = 0, prw = 0, iw = 0, ih = 0;
            // Both component sizes passed here are zero, so the header's size comes only from the
            // row's own extent divided by the view scale.
            this.SetOrGetRowHeight(ref prh, ref prw, ref iw, ref ih, tableData);

            tableData.UpdateGraphics(this._doc);
            BoundingBoxXYZ box = tableData.get_BoundingBox(this._doc.ActiveView);
            if (this.IsHorizontalLegend)
                insPoint = new XYZ(insPoint.X, box.Min.Y, insPoint.Z);
            else
            {
                insPoint = new XYZ(box.Max.X, insPoint.Y, insPoint.Z);
            }

            rows.Add(new LegendData(tableData, null));

            return insPoint;
        }

        /// <summary>
        /// Finds the selected parameter first by definition, then by ParameterName, then by
        /// DisplayName, and formats it with ParseParameter. The source is the element itself for
        /// instance parameters, or whenever unplaced types were collected. Otherwise it reads from
        /// the entity's symbol, falling back to the element's type.
        /// </summary>
        private object GetLegendProperty(Instance w, LegendListViewItem listViewItem)
        {
            string propVal = string.Empty;

            if (listViewItem.Data.IsParameter)
            {
                var winEl = w.Ent;
                var winEntity = w.Entity;

                LegendParameter legendParam = listViewItem.Data;

                var instType = winEl.GetObjectType();

                Autodesk.Revit.DB.Parameter param = null;
                if (legendParam.IsInstance || this.IncludeUnplacedObjects)
                {
                    param = winEl.get_Parameter(legendParam.Parameter.Definition);
                    if (param == null)
                        param = winEl.GetParameterByName(legendParam.ParameterName);
                    if (param == null)
                        param = winEl.GetParameterByName(legendParam.DisplayName);
                }
                else if (winEntity != null)
                {
                    param = winEntity.Symbol.get_Parameter(legendParam.Parameter.Definition);
                    if (param == null)
                        param = winEntity.Symbol.GetParameterByName(legendParam.ParameterName);
                    if (param == null)
                        param = winEntity.Symbol.GetParameterByName(legendParam.DisplayName);
                }
                else if (instType != null)
                {
                    param = instType.get_Parameter(legendParam.Parameter.Definition);
                    if (param == null)
                        param = instType.GetParameterByName(legendParam.ParameterName);
                    if (param == null)
                        param = instType.GetParameterByName(legendParam.DisplayName);
                }

                if (param != null)
                    propVal = param.ParseParameter(this._doc, true);
            }
            else // entity
            {
                // Property columns map to the Instance's family and type strings; an unrecognised
                // name yields an empty string.
                if (listViewItem.Data.PropertyName == "Family")
                    propVal = w.FamilyName;
                else if (listViewItem.Data.PropertyName == "Type")
                    propVal = w.FamilyType;
                else if (listViewItem.Data.PropertyName == "Family and Type")
                    propVal = w.FamilyAndType;
            }

            // Callers call ToString on the result, so null is turned into an empty string here.
            if (propVal == null)
                return string.Empty;

            return propVal;
        }

        /// <summary>
        /// Header text is the parameter definition's name for parameter columns, or the property
        /// name for fixed columns, and never null.
        /// </summary>
        private string GetLegendHeader(LegendListViewItem listViewItem)
        {
            string propVal = string.Empty;

            if (listViewItem.Data.IsParameter)
            {
                if (listViewItem.Data.Parameter.Id.IntegerValueEx() == -1)
                    propVal = listViewItem.Data.Parameter.Definition.Name;
                else
                    propVal = listViewItem.Data.Parameter.Definition?.Name;
            }
            else // entity
            {
                propVal = listViewItem.Data.PropertyName;
            }

            if (propVal == null)
                return string.Empty;

            return propVal;
        }

        private string GetRowFamilyName()
        {
            return this.FamilyName;
        }

        private string GetRowFamilyFolder()
        {
            // Both layouts use the same folder.
            if (IsHorizontalLegend)
                return ("Generic Annotations\\");
            else
                return ("Generic Annotations\\");
        }

        /// <summary>
        /// Matches loaded family names case-insensitively. A plain name match is remembered but the
        /// search continues, while a match on name plus the localisation suffix stops it at once
        /// and wins. Only when nothing is loaded does it load from the support path, preferring the
        /// suffixed file, for example "Generic Annotations\Row" + suffix + ".rfa", over "Generic
        /// Annotations\Row.rfa".
        /// </summary>
        private Autodesk.Revit.DB.Family GetFamily(string familyName, string familyPath)
        {
            Autodesk.Revit.DB.Family f = null;
            string localized = Locale._T("Family Localization");

            FilteredElementCollector collector = new FilteredElementCollector(this._doc);
            FilteredElementIterator it = collector.OfClass(typeof(Autodesk.Revit.DB.Family)).GetElementIterator();
            while (it.MoveNext())
            {
                Autodesk.Revit.DB.Family family = it.Current as Autodesk.Revit.DB.Family;
                if (family.Name.ToLower() == familyName.ToLower())
                    f = family;
                else if (family.Name.ToLower() == (familyName + localized).ToLower())
                {
                    f = family;
                    break;
                }
            }

            string curPath = Mitero.RevitXT.Library.Application.SupportPath + familyPath.Replace(".rfa", localized + ".rfa");
            if (!System.IO.File.Exists(curPath))
                curPath = Mitero.RevitXT.Library.Application.SupportPath + familyPath;

            if (f == null && System.IO.File.Exists(curPath))
            {
                try
                {
                    // The dialog handler is attached only for the duration of the load, and the
                    // finally block removes it even when LoadFamily throws.
                    this._uiapp.DialogBoxShowing += new System.EventHandler<DialogBoxShowingEventArgs>(this.a_DialogBoxShowing);
                    _doc.LoadFamily(curPath, out f);
                }
                finally
                {
                    this._uiapp.DialogBoxShowing -= new System.EventHandler<DialogBoxShowingEventArgs>(this.a_DialogBoxShowing);
                }

            }

            return f;
        }

        /// <summary>
        /// Answers only the task dialog whose id is TaskDialog_Family_Already_Exists, with result
        /// 1002; every other dialog is left untouched.
        /// </summary>
        private void a_DialogBoxShowing(object sender, Autodesk.Revit.UI.Events.DialogBoxShowingEventArgs e)
        {
            TaskDialogShowingEventArgs taskDialogShowingEventArgs = e as TaskDialogShowingEventArgs;
            if (taskDialogShowingEventArgs != null && taskDialogShowingEventArgs.DialogId.Equals("TaskDialog_Family_Already_Exists"))
                e.OverrideResult(1002);
        }

        /// <summary>
        /// Takes the first symbol of the family and activates it so it can be placed. A family
        /// without symbols yields null, which stops CreateRows.
        /// </summary>
        private AnnotationSymbolType GetDefaultSymbol(Autodesk.Revit.DB.Family family)
        {
            AnnotationSymbolType result = null;
            foreach (Element elem in family.GetFamilySymbols())
            {
                result = elem as AnnotationSymbolType;
                result.ActivateSymbol();
                break;
            }
            return result;
        }
    }

}
