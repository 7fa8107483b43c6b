/*
 * Duplicates the active Revit sheet. ReadData captures the source sheet's viewports, schedules and
 * the project's views. Execute then creates a new sheet, swaps its default title blocks for copies
 * of the source ones and, if the UI option is set, duplicates each placed view and places it on
 * the new sheet at the same top-left position. UpdateViewNames re-applies that alignment using the
 * records Execute collected. Calls must follow that order, because Execute reads Vsd and AllViews,
 * and UpdateViewNames reads NewSheet and ModelElements.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.View.Models;

using static Autodesk.Revit.DB.BuiltInCategory;
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace Mitero.RevitXT.View.Controllers
{
    internal class DuplicateSheetController : RvtController
    {
        /// <summary>
        /// Execute adds one entry per placed viewport or schedule. Each entry pairs the source
        /// viewport with its new element, the new view and the source bounding box. The list is
        /// created only in the constructor, so repeated Execute calls add to it.
        /// </summary>
        public List<DuplicateSheetModel> ModelElements { get; set; }
        public UiDuplicateSheetModel UiModel { get; set; }
        public bool IsSheetActive { get; set; }
        /// <summary>
        /// Snapshot of the source sheet, built in ReadData; Execute reads its title blocks,
        /// viewports and view.
        /// </summary>
        public ViewSheetData Vsd { get; set; }
        private List<Autodesk.Revit.DB.View> AllViews { get; set; }
        public ViewSheet NewSheet { get; set; }

        /// <summary>
        /// Loads the settings here so UiModel is populated before Execute reads DuplicateViewports.
        /// </summary>
        public DuplicateSheetController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<DuplicateSheetModel>();
            LoadSettings();
        }

        public override void LoadSettings()
        {
            // Settings are stored as one JSON string, which SaveSettings writes back with
            // UiModel.GetJson.
            var json = Properties.Settings.Default.UIDuplicateSheetModel;
            UiModel = UiDuplicateSheetModel.LoadJson(json);
        }

        public override void SaveSettings()
        {
            var json = UiModel.GetJson();
            Properties.Settings.Default.UIDuplicateSheetModel = json;
            // Without Save the assigned value would not be persisted.
            Properties.Settings.Default.Save();
        }

        public override void Execute()
        {
            var titleblocks = Library.Selection.GetSymbols(Doc, new[] { OST_TitleBlocks });
            // If the document has no title block symbols, no sheet is created and NewSheet keeps
            // its previous value.
            if (titleblocks.Count > 0)
            {
                NewSheet = Doc.CreateNewViewSheet(titleblocks[0]);

                // Taken before any deletions so the source title blocks are read from the
                // snapshot, not from the new sheet.
                var titleBlocks = Vsd.GetTitleBlocks();

                // The new sheet is created with the first available symbol. Its title blocks are
                // removed here so that only copies of the source ones remain.
                foreach (Autodesk.Revit.DB.FamilyInstance fi in Views.GetTitleBlocks(Doc, NewSheet,
                             NewSheet.ParseParameter(BuiltInParameter.SHEET_NUMBER)?.ToString()))
                {
                    Doc.Delete(fi.Id);
                }

                foreach (var fi in titleBlocks)
                {
                    // Title blocks without a point location are skipped.
                    var lp = fi.Location as LocationPoint;
                    var v = NewSheet;
                    if (lp != null && v != null)
                    {
                        fi.Symbol.ActivateSymbol();
                        // Placed at the source point with the source symbol, then given the source
                        // parameter values.
                        var nfi = Doc.Create.NewFamilyInstance(lp.Point, fi.Symbol, v);
                        nfi.UpdateGraphics(Doc);
                        nfi.CopyParameters(fi, true);
                    }
                }

                if (UiModel.DuplicateViewports == true)
                {
                    foreach (var viewport in Vsd.ViewPorts)
                    {
                        // The box is measured in the source sheet view and later serves as the
                        // target position on the new sheet.
                        var vpBb = viewport.ViewportObj.get_BoundingBox(Vsd.ViewObj);
                        var oldView = viewport.GetView(Doc);
                        if (oldView != null)
                        {
                            // Title block revision schedules are skipped because the copied title
                            // blocks are expected to carry them.
                            if (viewport.RvtSchedule == null || (viewport.RvtSchedule.IsTitleblockRevisionSchedule == false))
                            {
                                ElementId newViewId = null;
                                // Legends are not duplicated; the same legend view is placed
                                // again. Schedules are duplicated plainly. Views that
                                // IsDependantView reports for AllViews are duplicated with
                                // detailing, and all others as dependents.
                                if (oldView.ViewType == ViewType.Legend)
                                {
                                    newViewId = oldView.Id;
                                }
                                else if (oldView.ViewType == ViewType.Schedule)
                                {
                                    newViewId = oldView.Duplicate(ViewDuplicateOption.Duplicate);
                                }
                                else if (oldView.IsDependantView(AllViews))
                                {
                                    newViewId = oldView.Duplicate(ViewDuplicateOption.WithDetailing);
                                }
                                else
                                {
                                    newViewId = oldView.Duplicate(ViewDuplicateOption.AsDependent);
                                }
                                var newView = Doc.GetElementFromDocument(newViewId);
                                if (newView != null)
                                {
                                    var nv = newView as Autodesk.Revit.DB.View;
                                    if (nv != null)
                                    {
                                        // Placed at the origin first, because the final position
                                        // depends on the new element's own bounding box.
                                        var newViewport = NewSheet.CreateNewViewport(nv, XYZ.Zero);
                                        var vp = newViewport as Viewport;
                                        // The result is tested as both a viewport and a schedule
                                        // instance. If it is neither, nothing is moved or
                                        // recorded.
                                        var ssi = newViewport as ScheduleSheetInstance;
                                        if (vp != null)
                                        {
                                            // The rotation is copied as an integer value from the
                                            // source viewport.
                                            vp.get_Parameter(BuiltInParameter.VIEWPORT_ROTATION_ON_SHEET).Set(
                                                viewport.ViewportObj.get_Parameter(BuiltInParameter.VIEWPORT_ROTATION_ON_SHEET).AsInteger());
                                            var newViewType = vp.GetView().ViewType;
                                            // Crop and annotation-crop settings are copied from
                                            // the source view onto the new viewport.
                                            vp.SetCropActive(oldView.IsCropActive());
                                            vp.SetCropVisible(oldView.IsCropVisible());
                                            vp.SetAnnotationCropActive(oldView.IsAnnotationCropActive());
                                            vp.UpdateGraphics(Doc);
                                            if (vp != null)
                                            {
                                                var p1 = vpBb.GetTopLeftPt();
                                                var p2 = vp.get_BoundingBox(NewSheet).GetTopLeftPt();
                                                // The offset aligns top-left corners. For example, a
                                                // source corner at (0.5, 1.2) and a new corner at
                                                // (0.1, 0.3) give a move of (0.4, 0.9).
                                                vp.MoveElement(Doc, p1 - p2);
                                                ModelElements.Add(new DuplicateSheetModel(viewport.ViewportObj)
                                                {
                                                    RvtDuplicatedViewportElement = vp,
                                                    RvtDuplicatedViewElement = newView,
                                                    ViewportBB = vpBb
                                                });
                                            }
                                        }
                                        if (ssi != null)
                                        {
                                            // Schedule instances get the same top-left alignment
                                            // but no rotation or crop settings.
                                            var p1 = vpBb.GetTopLeftPt();
                                            var p2 = ssi.get_BoundingBox(NewSheet).GetTopLeftPt();
                                            ssi.MoveElement(Doc, p1 - p2);
                                            ModelElements.Add(new DuplicateSheetModel(viewport.ViewportObj)
                                            {
                                                RvtDuplicatedViewportElement = ssi,
                                                RvtDuplicatedViewElement = newView,
                                                ViewportBB = vpBb
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each recorded element, recomputes the top-left offset between the stored source box
        /// and the element's current box on NewSheet, then moves it by that offset.
        /// </summary>
        public void UpdateViewNames()
        {
            foreach (var modelElements in ModelElements)
            {
                var p1 = modelElements.ViewportBB.GetTopLeftPt();
                var p2 = modelElements.RvtDuplicatedViewportElement.get_BoundingBox(NewSheet).GetTopLeftPt();
                modelElements.RvtDuplicatedViewportElement.MoveElement(Doc,p1-p2);
            }
        }

        public override void ReadData()
        {
            // The unit data is needed only while ViewSheetData is built, and it is cleaned up
            // right after.
            var pud = new ProjectUnitData(Doc.MyUnits(), UiApp);
            // Recorded for callers; Execute does not check it.
            IsSheetActive = Views.IsSheetView(Doc.ActiveView);
            var viewports = Library.Selection.GetFromView(Doc, ActiveView, OST_Viewports);
            var schedules = Library.Selection.GetFromView(Doc, ActiveView, OST_ScheduleGraphics);
            Vsd = new ViewSheetData(UiApp, ActiveView, pud, viewports, schedules);
            pud.Cleanup();
            // Execute uses this list to decide how each view is duplicated.
            AllViews = Views.GetAllViews(Doc);
        }
    }
}
