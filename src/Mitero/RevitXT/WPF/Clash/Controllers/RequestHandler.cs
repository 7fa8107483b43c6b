/*
 * Carries out the clash form's requests inside Revit's API context. Execute maps each RequestId to
 * one private routine, and each routine opens its own transaction or transaction group on the
 * active document. Marker, isolation, transparency, paint and section-box routines act on the
 * active view, and the reset routines undo them. The static _markerIds list carries placed marker
 * ids from one request to the next, so each create or delete removes the markers of the previous
 * create. Exceptions inside transactions roll back without being reported; PaintElements lists the
 * ids it could not resolve through notFound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.WPF.Clash.Models;

using View = Autodesk.Revit.DB.View;


namespace Mitero.RevitXT.WPF.Clash.Controllers
{
    using View = Autodesk.Revit.DB.View;
    /// <summary>
    /// Handle the external event of the IsolateElement request
    /// </summary>
    public static class RequestHandler
    {
        public static void Execute(UIApplication uiapp, RequestId request, ICollection<ElementId> elements, List<ClashModel> selectedIssues, BindingList<ClashModel> clashes, Color paintColor, UiClashModel uiModel, out List<ElementId> notFound)
        {
            // notFound is assigned before the switch so the out value is valid even for None or
            // any request that does not fill it.
            notFound = new List<ElementId>();

            switch (request)
            {
                case RequestId.None:
                    return;
                case RequestId.CreateClashMarkers:
                    CreateClashMarkers(uiapp, selectedIssues, uiModel);
                    break;
                case RequestId.DeleteClashMarkers:
                    DeleteClashMarkers(uiapp);
                    break;
                case RequestId.IsolateInstances:
                    IsolateElements(uiapp, elements, uiModel, out notFound);
                    break;
                case RequestId.PaintElements:
                    PaintElements(uiapp, elements, paintColor, out notFound);
                    break;
                case RequestId.ResetPaint:
                    // ResetPaint reuses PaintElements with Color.InvalidColorValue. Each resolved
                    // element then gets a fresh override set with no projection line color.
                    PaintElements(uiapp, elements, Color.InvalidColorValue, out notFound);
                    break;
                case RequestId.ResetAll:
                    // Each reset below commits its own transaction in this order: isolate state,
                    // then surface transparency, then the section box.
                    ResetTemporaryIsolateState(uiapp, uiModel); ;
                    ResetTransparency(uiapp);
                    ResetSectionBox(uiapp);
                    break;
                case RequestId.CheckLink:
                    TestLink(uiapp, elements);
                    break;
                case RequestId.ResetTemporaryState:
                    ResetTemporaryIsolateState(uiapp, uiModel);
                    break;
                case RequestId.CreateClashMarker:
                    break;
                default:
                    break;
            }
        }


        #region Markers

        /// <summary>
        /// Ids of the marker instances placed by the last CreateClashMarkers. The list is static,
        /// so it outlives a single request and is shared by creating and deleting.
        /// </summary>
        private static List<ElementId> _markerIds = new List<ElementId>();
        private static void DeleteClashMarkers(UIApplication uiapp)
        {
            Document doc = uiapp.ActiveUIDocument.Document;
            using (MyTransaction trans = new MyTransaction(doc))
            {
                trans.Start("Create Orbs");
                try
                {
                    // If an exception escapes the loop, _markerIds is not cleared and the rollback
                    // keeps the markers in the model.
                    DeleteClashMarkersInternal(doc);
                    trans.Commit();
                }
                catch (Exception)
                {
                    trans.RollBack();
                }

            }
        }
        private static void DeleteClashMarkersInternal(Document doc)
        {
            // Only ids that still resolve in this document are deleted, so markers removed by the
            // user in the meantime are skipped. The list is then emptied, so later calls do not
            // retry them.
            if (_markerIds != null && _markerIds.Count > 0)
            {
                foreach (var id in _markerIds)
                {
                    if (doc.GetById(id) != null)
                        doc.DeleteElement(id);
                }

                _markerIds.Clear();
            }
        }
        private static void CreateClashMarkers(UIApplication uiapp, List<ClashModel> selectedIssues, UiClashModel uiModel)
        {
            Document doc = uiapp.ActiveUIDocument.Document;
            using (MyTransaction trans = new MyTransaction(doc))
            {
                trans.Start("Create Orbs");
                try
                {
                    // Old markers are removed in the same transaction that places the new ones, so
                    // a successful request leaves only the new set.
                    DeleteClashMarkersInternal(doc);


                    // The family is looked up by the file name of SelectedOrb without folder or
                    // extension; e.g. "Orbs\Clash.rfa" looks for a family named "Clash".
                    Autodesk.Revit.DB.Family family = Library.Family.GetFamily(doc, Path.GetFileNameWithoutExtension(uiModel.SelectedOrb));
                    if (family == null)
                    {
                        // The load path is ApplicationDataFolder and SelectedOrb joined with no
                        // separator added, so SelectedOrb must carry whatever separator the folder
                        // lacks.
                        doc.LoadFamily(Application.ApplicationDataFolder + uiModel.SelectedOrb, out family);
                    }
                    if (family != null)
                    {
                        if (_markerIds == null)
                            _markerIds = new List<ElementId>();
                        foreach (ClashModel clashModel in selectedIssues)
                        {
                            // Picks the first type whose name contains the clash Status, using
                            // case-sensitive ordinal matching; e.g. Status "Active" matches a type
                            // named "Orb Active". Otherwise it falls back to the family's first
                            // type. A null Status makes Contains throw, which rolls back the whole
                            // request.
                            Element element = family.GetFamilySymbols().Where(s => s.Name.Contains(clashModel.Status)).FirstOrDefault();
                            if (element == null)
                                element = family.GetFamilySymbols().FirstOrDefault();
                            if (element != null)
                            {
                                FamilySymbol defaultFamilySymbol = element as FamilySymbol;
                                if (defaultFamilySymbol != null)
                                {
                                    defaultFamilySymbol.ActivateSymbol();
                                    FamilyInstance instance;
                                    // Placement and the parameter update commit as separate
                                    // sub-transactions, but both are undone if the outer
                                    // transaction rolls back.
                                    using (MySubTransaction trans2 = new MySubTransaction(doc))
                                    {
                                        trans2.Start("Place Family");

                                        instance = doc.Create.NewFamilyInstance(clashModel.ClashPoint, defaultFamilySymbol, StructuralType.NonStructural);
                                        // The id is recorded as soon as the instance exists, so
                                        // the next delete or create removes it.
                                        _markerIds.Add(instance.Id);
                                        trans2.Commit();
                                    }
                                    using (MySubTransaction trans2 = new MySubTransaction(doc))
                                    {
                                        trans2.Start("Update Parameters");
                                        if (instance != null)
                                        {
                                            // Parameters are found by name on the instance, and
                                            // any the family lacks are skipped. Issue Number is
                                            // written only for a non-empty ClashName; the other
                                            // three are written whatever their value.
                                            Parameter parameter = instance.LookupParameter("Issue Number");
                                            if (parameter != null && !string.IsNullOrEmpty(clashModel.ClashName))
                                            {
                                                parameter.Set(clashModel.ClashName);
                                            }
                                            Parameter parameter2 = instance.LookupParameter("Issue Comment");
                                            if (parameter2 != null)
                                            {
                                                parameter2.Set(clashModel.TestName);
                                            }
                                            Parameter parameter3 = instance.LookupParameter("Issue Assigned To");
                                            if (parameter3 != null)
                                            {
                                                parameter3.Set(clashModel.AssignedTo);
                                            }
                                            Parameter parameter5 = instance.LookupParameter("Issue Status");
                                            if (parameter5 != null)
                                            {
                                                parameter5.Set(clashModel.Status);
                                            }
                                        }
                                        trans2.Commit();
                                    }
                                }

                            }
                        }
                    }
                    // The outer commit happens only after every selected issue has been placed;
                    // one failure discards all markers of this request.
                    trans.Commit();
                }
                catch
                {
                    trans.RollBack();
                }
            }
        }

        #endregion Markers

        #region Isolate

        /// <summary>
        /// Execution method executed on the UIThread. Do not spent too much time in here
        /// </summary>
        /// <param name="uiapp">The <see cref="UIApplication"/> this command is being executed in</param>
        private static void IsolateElements(UIApplication uiapp, ICollection<ElementId> elementIds, UiClashModel uiModel, out List<ElementId> notFound)
        {
            // This routine never adds to notFound, so isolate requests always report an empty
            // list.
            notFound = new List<ElementId>();

            Document doc = uiapp.ActiveUIDocument.Document;

            // The group gathers the reveal and the isolate transactions, which Assimilate at the
            // end merges into one undo step.
            using (TransactionGroup tg = new TransactionGroup(doc))
            {
                try
                {
                    tg.Start(Msg.GetTranssactionName("Isolate Elements"));

                    View view = doc.ActiveView;

                    using (MyTransaction trans1 = new MyTransaction(doc))
                    {
                        trans1.Start("Reveal");
                        // Any temporary isolate already in the view is switched off first, so the
                        // new isolation starts from a fully revealed view.
                        view.DisableTemporaryViewMode(TemporaryViewMode.TemporaryIsolate);
                        trans1.Commit();
                    }

                    using (MyTransaction trans2 = new MyTransaction(doc))
                    {
                        trans2.Start("Isolate");

                        // HideInstances and MakeTransparent are alternatives; any other setting
                        // leaves the visibility of the other elements unchanged.
                        if (uiModel.VisibilitySetting == UiClashModelVisibilitySetting.HideInstances)
                        {
                            doc.ActiveView.IsolateElementsTemporary(elementIds);
                        }

                        if (uiModel.VisibilitySetting == UiClashModelVisibilitySetting.MakeTransparent)
                        {
                            // Every other element in the view gets surface transparency 70, and
                            // the clash elements get 0.
                            SetTransparency(doc.ActiveView, doc.ActiveView.Elements(), elementIds);
                        }

                        if (uiModel.SelectClashElements)
                        {
                            uiapp.ActiveUIDocument.Selection.Add(elementIds.ToList(), uiapp.ActiveUIDocument.Document);
                        }

                        if (uiModel.ZoomClashElements)
                        {
                            // The zoom uses the document's current selection rather than
                            // elementIds. So it frames the clash elements only when
                            // SelectClashElements has just selected them.
                            ZoomSelection(uiapp.ActiveUIDocument, elementIds);
                        }

                        // Only 3D views get a section box; in other views this step does nothing.
                        if (uiModel.ApplySectionBox)
                        {
                            View3D view3D = doc.ActiveView as View3D;
                            if (view3D != null)
                            {
                                BoundingBoxXYZ sectionBoxElement = view3D.GetSectionBoxElement();
                                XYZ sectionMin = sectionBoxElement.Min + sectionBoxElement.Transform.Origin;
                                XYZ sectionMax = sectionBoxElement.Max + sectionBoxElement.Transform.Origin;

                                List<Element> clashingElements = new List<Element>();

                                foreach (var id in elementIds)
                                {
                                    // Ids that do not resolve in the document are left out of the
                                    // box.
                                    var el = doc.GetElementFromDocument(id);
                                    if (el != null)
                                        clashingElements.Add(el);
                                }


                                if (clashingElements.Count > 0)
                                {
                                    BoundingBoxXYZ clashbox = Library.Selection.GetBoundingBox(clashingElements, null);
                                    if (clashbox != null)
                                    {
                                        // The combined box is grown by SectionBoxOffset on every
                                        // side, in the model's internal length units. E.g. Min
                                        // (0,0,0), Max (10,5,3) and offset 2 give (-2,-2,-2) to
                                        // (12,7,5).
                                        clashbox.Min = new XYZ(clashbox.Min.X - uiModel.SectionBoxOffset, clashbox.Min.Y - uiModel.SectionBoxOffset, clashbox.Min.Z - uiModel.SectionBoxOffset);
                                        clashbox.Max = new XYZ(clashbox.Max.X + uiModel.SectionBoxOffset, clashbox.Max.Y + uiModel.SectionBoxOffset, clashbox.Max.Z + uiModel.SectionBoxOffset);

                                        view3D.SetSectionBoxElement(clashbox);
                                        doc.RegenerateDocument();
                                    }
                                }
                            }

                        }

                        trans2.Commit();
                    }
                    foreach (var item in elementIds)
                    {
                        var links = Library.Selection.GetFromLinks(doc, item);
                        if (links.Count > 0)
                        {
                            if (uiModel.SelectClashElements)
                            {
                                uiapp.ActiveUIDocument.Selection.Add(elementIds.ToList(), uiapp.ActiveUIDocument.Document);
                            }
                        }
                    }

                    tg.Assimilate();

                }
                catch
                {
                    // Any failure rolls back the whole group, including the reveal of the earlier
                    // isolate.
                    tg.RollBack();
                }
                
            }
        }

        /// <summary>
        /// Works on the view's current overrides and changes only surface transparency, so colors
        /// and other overrides set earlier are kept. It needs an open transaction from the caller.
        /// A failure on one element is swallowed so the remaining elements are still processed.
        /// </summary>
        private static void SetTransparency(View ActiveView, List<Element> elems, ICollection<ElementId> exceptions)
        {
            foreach (Element item in elems)
            {
                if (item != null)
                {
                    ElementId id = item.Id;
                    try
                    {
                        OverrideGraphicSettings overrides = ActiveView.GetElementOverrides(id);
                        if (!exceptions.Contains(id))
                        {
                            overrides.SetSurfaceTransparency(70); // note that the valid range is from 0 (opaque) to 100 (completely transparent)
                        }
                        else
                        {
                            overrides.SetSurfaceTransparency(0); // note that the valid range is from 0 (opaque) to 100 (completely transparent)
                        }
                        ActiveView.SetElementOverrides(id, overrides);
                    }
                    catch
                    {
                    }
                }

            }
        }
        /// <summary>
        /// Execution method executed on the UIThread. Do not spent too much time in here
        /// </summary>
        /// <param name="uiapp">The <see cref="UIApplication"/> this command is being executed in</param>
        private static void ResetTransparency(UIApplication uiapp)
        {
            // Resets surface transparency to 0 on every element of the active view, not only those
            // that SetTransparency changed, and keeps the other overrides. This transaction has no
            // catch of its own.
            using (MyTransaction trans1 = new MyTransaction(uiapp.ActiveUIDocument.Document))
            {
                trans1.Start("Reset transparaency");

                View ActiveView = uiapp.ActiveUIDocument.Document.ActiveView;

                List<Element> elems = ActiveView.Elements();

                foreach (Element item in elems)
                {
                    if (item != null)
                    {
                        ElementId id = item.Id;
                        try
                        {
                            OverrideGraphicSettings overrides = ActiveView.GetElementOverrides(id);
                            overrides.SetSurfaceTransparency(0); // note that the valid range is from 0 (opaque) to 100 (completely transparent)
                            ActiveView.SetElementOverrides(id, overrides);
                        }
                        catch
                        {
                        }
                    }

                }
                trans1.Commit();
            }

        }

        /// <summary>
        /// Switches the section box off by setting the view's section-box parameter to 0. Views
        /// that are not 3D open no transaction.
        /// </summary>
        private static void ResetSectionBox(UIApplication uiapp)
        {
            View3D view3D = uiapp.ActiveUIDocument.Document.ActiveView as View3D;
            if (view3D != null)
            {
                using (MyTransaction trans = new MyTransaction(uiapp.ActiveUIDocument.Document))
                {
                    trans.Start("Disable section box");
                    view3D.SetParameter(BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP, 0);
                    trans.Commit();
                }
            }
        }

        private static void ZoomSelection(UIDocument uidoc, ICollection<ElementId> elems)
        {
            // The bounds come from the current selection through Library.Geometry; with no usable
            // bounds, or no matching UI view, nothing is zoomed.
            BoundingBoxXYZ bb = Library.Geometry.GetBoundingBox(uidoc.Document, uidoc.Selection);

            UIView ui_view = ViewExtensions.GetActiveUiView(uidoc);
            if (ui_view != null && bb != null)
            {
                ui_view.ZoomAndCenterRectangle(bb.Min, bb.Max);
            }
        }
        /// <summary>
        /// Ends the temporary isolate in the active view. When ApplySectionBox is set, it also
        /// switches off the section box that IsolateElements would have applied, all in one
        /// transaction that rolls back on failure.
        /// </summary>
        private static void ResetTemporaryIsolateState(UIApplication uiapp, UiClashModel uiModel)
        {
            using (MyTransaction trans1 = new MyTransaction(uiapp.ActiveUIDocument.Document))
            {
                try
                {
                    trans1.Start(Msg.GetTranssactionName("Reset Isolate State"));
                    uiapp.ActiveUIDocument.ActiveView.DisableTemporaryViewMode(TemporaryViewMode.TemporaryIsolate);
                    if (uiModel.ApplySectionBox)
                    {
                        View3D view3D = uiapp.ActiveUIDocument.Document.ActiveView as View3D;
                        if (view3D != null)
                            view3D.SetParameter(BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP, 0);
                    }
                    trans1.Commit();
                }
                catch
                {
                    trans1.RollBack();
                }
                
            }

        }

        #endregion Isolate

        #region Paint

        /// <summary>
        /// Applies one projection line color to the given elements in the active view, all in one
        /// transaction.
        /// </summary>
        private static void PaintElements(UIApplication uiapp, ICollection<ElementId> elementIds, Color color, out List<ElementId> notFound)
        {
            notFound = new List<ElementId>();
            Document doc = uiapp.ActiveUIDocument.Document;

            using (MyTransaction trans1 = new MyTransaction(doc))
            {
                try
                {
                    trans1.Start(Msg.GetTranssactionName("Paint Elements"));

                    View view = doc.ActiveView;

                    foreach (ElementId id in elementIds)
                    {
                        Element el = doc.GetElementFromDocument(id);

                        // Ids that do not resolve go to notFound and are skipped. On a later
                        // failure, the ids collected so far stay in notFound even though the
                        // transaction rolls back.
                        if (el == null)
                        {
                            notFound.Add(id);
                            continue;
                        }

                        // A fresh override set replaces everything the element had in this view,
                        // including transparency, leaving only the line color.
                        OverrideGraphicSettings ogs = new OverrideGraphicSettings();
                        ogs.SetProjectionLineColor(color);
                        view.SetElementOverrides(id, ogs);
                    }

                    // The regeneration happens before the commit, so the new colors show when the
                    // transaction ends.
                    doc.RegenerateDocument();
                    trans1.Commit();
                }
                catch
                {
                    trans1.RollBack();
                }

            }
        }

        #endregion Paint

        private static bool _hasServer = false;
        private static void TestLink(UIApplication uiapp, ICollection<ElementId> elems)
        {
            try
            {
                Document doc = null;
                if (_hasServer)
                    doc = uiapp.ActiveUIDocument.Document;
                else
                    doc = uiapp.ActiveUIDocument.Document;

                _hasServer = !_hasServer;
            }
            catch (Exception)
            {
            }

        }
    }
}
