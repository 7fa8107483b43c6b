/*
 * Duplicates selected Revit sheets, with their title blocks, global-parameter links and,
 * optionally, their viewports and schedules. The constructor loads saved UI options and collects
 * the initialized sheets. For each selected sheet, Execute first calls ReadData to fill Vsd from
 * the source sheet, then builds each copy into NewSheet. DuplicateViewport places duplicated views
 * on NewSheet and records them in ModelElements, with pending view names in _names.
 * RenameViewports and UpdateViewNames can then apply those names and re-align the placed elements;
 * the UI options round-trip as JSON through application settings.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.View.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Document = Autodesk.Revit.DB.Document;

namespace Mitero.RevitXT.View.Controllers
{
    using View = Autodesk.Revit.DB.View;

    internal class DuplicateSheetController2 : RvtController
    {
        /// <summary>
        /// One entry per placed viewport or schedule instance, pairing the source viewport with its
        /// duplicate and the source bounding box. It accumulates across every selected sheet and
        /// copy in one Execute run, and UpdateViewNames walks it.
        /// </summary>
        public List<DuplicateSheetModel2> ModelElements { get; set; }
        public UiDuplicateSheetModel2 UiModel { get; set; }

        public bool IsSheetActive { get; set; }

        /// <summary>
        /// Overwritten by ReadData for each selected sheet; Execute and DuplicateViewport read it,
        /// so ReadData must run before either.
        /// </summary>
        public ViewSheetData Vsd { get; set; }
        private List<View> AllViews { get; set; }

        public List<SheetModel2> Sheets { get; set; }

        /// <summary>
        /// The sheet currently being built; DuplicateViewport places its viewports and schedules
        /// onto whatever this holds.
        /// </summary>
        public ViewSheet NewSheet { get; set; }

        public DuplicateSheetController2(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<DuplicateSheetModel2>();
            Sheets = new List<SheetModel2>();

            LoadSettings();



            foreach (var viewSheet in Views.GetAllSheets(Doc))
            {
                var sm = new SheetModel2(viewSheet);
                if (sm.IsInitialized)
                {
                    Sheets.Add(sm);
                }
            }

            // False sorts before true, so regular sheets come first and assembly sheets last, each
            // group ordered by Number.
            Sheets = Sheets.OrderBy(x => x.IsAssembly).ThenBy(x => x.Number).ToList();



        }

        public override void LoadSettings()
        {
            var str = Properties.Settings.Default.UIDuplicateSheetModel2;
            // The stored JSON string is turned back into the option model that Execute and
            // DuplicateViewport read; SaveSettings writes the same model back.
            UiModel = UiDuplicateSheetModel2.LoadJson(str);
        }

        public override void SaveSettings()
        {
            var str = UiModel.GetJson();
            Properties.Settings.Default.UIDuplicateSheetModel2 = str;
            Properties.Settings.Default.Save();
        }

        public override void Execute()
        {
            foreach (var x in Sheets)
            {
                if (x.Selected)
                {
                    ReadData(x.RvtSheet);

                    // One pass per requested copy; a count of zero or less creates nothing for
                    // this sheet.
                    for (int i = 1; i <= UiModel.NumberOfCopies.ToInt(); i++)
                    {
                        // Title block symbols are re-queried on every copy and only the first is
                        // used to create the sheet; if none exist, this copy is skipped entirely.
                        var titleFamilySymbols = Selection.GetSymbols(Doc, new[] { BuiltInCategory.OST_TitleBlocks });
                        //create new Sheet
                        if (titleFamilySymbols.Count > 0)
                        {
                            //create new Sheet
                            if (Vsd.IsAssembly)
                            {

                                NewSheet = AssemblyViewUtils.CreateSheet(Doc, Vsd.AssociatedAssemblyId, titleFamilySymbols[0].Id);
                            }
                            else
                            {
                                NewSheet = Doc.CreateNewViewSheet(titleFamilySymbols[0]);
                            }
                            var refplane = Vsd.GetTitleBlocks();
                            // Title blocks the new sheet received on creation are deleted so that
                            // only copies of the source sheet's title blocks remain.
                            var existingElems = Views.GetTitleBlocks(Doc, NewSheet, NewSheet.ParseParameter(BuiltInParameter.SHEET_NUMBER)?.ToString());

                            foreach (FamilyInstance viewElem in existingElems)
                            {
                                Doc.Delete(viewElem.Id);


                            }


                            // Each source title block with a point location is recreated at the
                            // same point with the same symbol, then its parameter values are
                            // copied across.
                            foreach (var refelem in refplane)
                            {
                                var refpt = refelem.Location as LocationPoint;
                                var view = NewSheet;
                                if (refpt != null && view != null)
                                {
                                    // Revit requires a family symbol to be active before an
                                    // instance of it can be created.
                                    refelem.Symbol.ActivateSymbol();
                                    var fi = Doc.Create.NewFamilyInstance(refpt.Point, refelem.Symbol, view as ViewSheet);
                                    fi.UpdateGraphics(Doc);
                                    fi.CopyParameters(refelem, true);
                                }
                            }
                            #region Update Global Parameters In new Sheets
                            // Any source sheet parameter tied to a global parameter is tied to the
                            // same global parameter on the new sheet, matched by parameter name;
                            // names not found on the new sheet are skipped.
                            foreach (Parameter para in Vsd.ViewObj.Parameters)
                            {
                                if (para.CanBeAssociatedWithGlobalParameters())
                                {
                                    ElementId id = para.GetAssociatedGlobalParameter();
                                    if (id != ElementId.InvalidElementId)
                                    {
                                        Parameter targetpara = NewSheet.LookupParameter(para.Definition.Name);
                                        //it is assume that the parameter name as well as parameter storage types are same 
                                        //across the document
                                        if (targetpara != null)
                                        {
                                            targetpara.AssociateWithGlobalParameter(id);
                                        }
                                    }
                                }
                            }
                            #endregion


                            //update name
                            var list = Views.GetAllSheets(Doc);
                            // For example, prefix "Copy of " and an empty suffix turn source name
                            // "Plan" into "Copy of Plan".
                            NewSheet.Name = UiModel.SheetNamePrefix + x.RvtSheet.SheetName() + UiModel.SheetNameSuffix;
                            // The list above was fetched after earlier copies were numbered, so a
                            // second copy sees the first copy's number as taken and moves past it.
                            int count = 1;
                            var sheetNumber = x.RvtSheet.SheetNumber();
                            var numString = sheetNumber.GetNumber();
                            string num = UiModel.SheetNumberPrefix + sheetNumber + UiModel.SheetNumberSuffix;
                            if (!numString.IsEmpty())
                            {
                                // With numString "101" from "A101" and count 1, the numeric part
                                // is replaced to give "A102", wrapped in the prefix and suffix.
                                num = UiModel.SheetNumberPrefix + sheetNumber.Replace(numString, (numString.ToInt() + count).ToString()) + UiModel.SheetNumberSuffix;
                            }
                            // The new sheet itself is excluded by Id so its own default number
                            // does not count as a clash.
                            while (list.FindIndex(x => x.SheetNumber().IsEqualTo(num) && x.Id != NewSheet.Id) >= 0)
                            {
                                // When numString is empty the candidate becomes the source number
                                // followed by " 1 ", " 2 " and so on. With a numeric part, the
                                // first pass rebuilds the same "A102" and later passes give
                                // "A103", "A104".
                                num = UiModel.SheetNumberPrefix + sheetNumber + " " + count + " " + UiModel.SheetNumberSuffix;
                                if (!numString.IsEmpty())
                                {
                                    num = UiModel.SheetNumberPrefix + sheetNumber.Replace(numString, (numString.ToInt() + count).ToString()) + UiModel.SheetNumberSuffix;

                                }
                                count++;
                                // The search stops at count 1000 and the last candidate is used
                                // even if it still clashes.
                                if (count == 1000) { break; }
                            }

                            NewSheet.SetSheetNumber(num);

                            //Duplicate Views
                            if (UiModel.DuplicateViewports)
                            {
                                foreach (var vpd in Vsd.ViewPorts)
                                {
                                    DuplicateViewport(vpd);
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Maps the id of each placed viewport, or of the duplicated schedule view, to the name it
        /// should receive; DuplicateViewport fills it.
        /// </summary>
        private Dictionary<ElementId, string> _names = new Dictionary<ElementId, string>();
        private Dictionary<ElementId, string> _numbers = new Dictionary<ElementId, string>();
        internal bool ShouldRename()
        {
            // True once DuplicateViewport has queued at least one name, which only happens when a
            // view name prefix or suffix is set.
            return _names.Count > 0;
        }

        internal void RenameViewports()
        {
            foreach (KeyValuePair<ElementId, string> kvp in _names)
            {
                var element = Doc.GetById(kvp.Key);
                if (element != null)
                {
                    var vp = element as Viewport;
                    if (vp != null)
                    {
                        // Viewport keys get their view renamed through the viewport; schedule
                        // entries are keyed by the schedule view id, so they reach the
                        // ViewSchedule branch instead.
                        vp.SetViewName(kvp.Value);
                    }

                    var scheduleInstance = element as ViewSchedule;
                    if (scheduleInstance != null)
                    {
                        scheduleInstance.Name = kvp.Value;
                    }
                }
            }
        }

        private void DuplicateViewport(ViewportData vpd)
        {
            // The source viewport's box on the source sheet is captured first; every placed
            // duplicate is later moved so its top-left corner matches this box.
            var vpBb = vpd.ViewportObj.get_BoundingBox(Vsd.ViewObj);
            var view = vpd.GetView(Doc);


            if (view != null)
            {
                ElementId dupviewid = null;
                if (view.ViewType == ViewType.Legend && UiModel.DuplicateLegends)
                {
                    // Legends are not duplicated; the same legend view is placed again on the new
                    // sheet.
                    dupviewid = view.Id;
                }
                else if (view.ViewType == ViewType.Schedule && UiModel.DuplicateSchedules)
                {
                    dupviewid = view.Duplicate(ViewDuplicateOption.Duplicate);
                }
                else if (view.ViewType == ViewType.Legend || view.ViewType == ViewType.Schedule)
                {
                    // Legends or schedules whose duplication option is off are left off the new
                    // sheet.
                    return;
                }
                else
                {
                    // Option 1 duplicates with detailing, option 2 as a dependent view, and any
                    // other value as a plain duplicate.
                    if (UiModel.DuplicateOptions == 1)
                    {
                        dupviewid = view.Duplicate(ViewDuplicateOption.WithDetailing);
                    }
                    else if (UiModel.DuplicateOptions == 2)
                    {
                        dupviewid = view.Duplicate(ViewDuplicateOption.AsDependent);
                    }
                    else
                    {
                        dupviewid = view.Duplicate(ViewDuplicateOption.Duplicate);
                    }
                }

                var uiElem = Doc.GetElementFromDocument(dupviewid);

                if (uiElem != null)
                {

                    var uiView = uiElem as View;

                    if (uiView != null)
                    {
                        #region create viewport
                        ElementId vpid = ElementId.InvalidElementId;
                        if (view.ViewType == ViewType.Schedule)
                        {
                            // The schedule instance is created at the origin, then shifted by the
                            // difference between the two top-left corners.
                            var si = NewSheet.CreateScheduleInstance(uiView as ViewSchedule, XYZ.Zero) as ScheduleSheetInstance;
                            si.UpdateGraphics(Doc);
                            if (si != null)
                            {
                                var vpBbTopLeft = vpBb.GetTopLeftPt();
                                var siBbTopLeft = si.get_BoundingBox(NewSheet).GetTopLeftPt();
                                si.MoveElement(Doc, vpBbTopLeft - siBbTopLeft);
                                ModelElements.Add(new DuplicateSheetModel2(vpd.ViewportObj) { RvtDuplicatedViewportElement = si, RvtDuplicatedViewElement = uiElem, ViewportBB = vpBb });
                                // The schedule view id, not the instance id, becomes the key for
                                // renaming.
                                vpid = uiView.Id;
                            }
                        }
                        else
                        {
                            Autodesk.Revit.DB.Viewport vp = null;
                            vp = NewSheet.CreateNewViewport(uiView, XYZ.Zero) as Viewport;

                            // Copies the source viewport's attached detail group setting onto the
                            // new viewport.
                            vp.SetIdParameter(BuiltInParameter.VIEWPORT_ATTACHED_DETAIL_GROUP, vpd.ViewportObj.get_Parameter(BuiltInParameter.VIEWPORT_ATTACHED_DETAIL_GROUP).AsElementId());

                            // Crop settings are read from the source view and applied through the
                            // new viewport.
                            vp.SetCropActive(view.IsCropActive());
                            vp.SetCropVisible(view.IsCropVisible());
                            vp.SetAnnotationCropActive(view.IsAnnotationCropActive());

                            vp.UpdateGraphics(Doc);

                            if (vp != null)
                            {
                                var vpBbTopLeft = vpBb.GetTopLeftPt();

                                var vpBbTopLeft2 = vp.get_BoundingBox(NewSheet).GetTopLeftPt();

                                vp.MoveElement(Doc, vpBbTopLeft - vpBbTopLeft2);
                                ModelElements.Add(new DuplicateSheetModel2(vpd.ViewportObj) { RvtDuplicatedViewportElement = vp, RvtDuplicatedViewElement = uiElem, ViewportBB = vpBb });
                                vpid = vp.Id;
                            }
                        }

                        #endregion

                        #region set names
                        // Names are only queued when a prefix or suffix is set. A candidate is
                        // rejected if any existing view already has it or it is already queued for
                        // another element. For example, prefix "C-" and view name "Level 1" try
                        // "C-Level 1", then "C-Level 1 1 ", "C-Level 1 2 ". The loop has no upper
                        // limit.
                        if (!UiModel.ViewNamePrefix.IsEmpty() || !UiModel.ViewNameSuffix.IsEmpty())
                        {
                            var list = Views.GetAllViews(Doc);
                            int count = 1;
                            var name = UiModel.ViewNamePrefix + vpd.GetName() + UiModel.ViewNameSuffix;
                            while ((list.FindIndex(x => x.Name.IsEqualTo(name)) >= 0) || _names.ContainsValue(name))
                            {
                                name = UiModel.ViewNamePrefix + vpd.GetName() + " " + count + " " + UiModel.ViewNameSuffix;
                                count++;

                            }

                            // Dictionary.Add throws if this key is already present.
                            _names.Add(vpid, name);
                        }
                        #endregion

                    }
                }
            }
        }

        /// <summary>
        /// Despite its name, this only re-aligns each recorded duplicate so its top-left corner
        /// matches the recorded source box. The position is measured in the view that owns the
        /// duplicate.
        /// </summary>
        public void UpdateViewNames()
        {
            foreach (var se in ModelElements)
            {
                var tlPtOld = se.ViewportBB.GetTopLeftPt();

                BoundingBoxXYZ bbnew = se.RvtDuplicatedViewportElement.get_BoundingBox(Doc.GetElement(se.RvtDuplicatedViewportElement.OwnerViewId) as View);
                var tlPtNew = bbnew.GetTopLeftPt();
                se.RvtDuplicatedViewportElement.MoveElement(Doc, tlPtOld - tlPtNew);
            }
        }

        public void ReadData(View view)
        {
            // The unit data is only needed while ViewSheetData is built and is cleaned up right
            // after.
            ProjectUnitData pud = new ProjectUnitData(Doc.MyUnits(), UiApp);
            IsSheetActive = Views.IsSheetView(view);

            // Viewports and schedule instances on the sheet are gathered separately and passed to
            // ViewSheetData, which supplies Vsd.ViewPorts and the sheet's title blocks.
            var viewPorts = Selection.GetFromView(Doc, view, BuiltInCategory.OST_Viewports);
            var scheduleInstance = Selection.GetFromView(Doc, view, BuiltInCategory.OST_ScheduleGraphics);
            Vsd = new ViewSheetData(UiApp, view, pud, viewPorts, scheduleInstance);
            pud.Cleanup();

            AllViews = Views.GetAllViews(Doc);
        }

    }
}
