/*
 * Gathers the active document's assemblies, view orientations, alignment labels and title block
 * types, and turns a chosen sheet definition into an assembly sheet with placed views. The
 * constructor fills the lists, loads the saved UI model, then calls ReadData; SaveSettings writes
 * that UI model back. ExecuteCreateAssemblyView takes an index into Assemblies and one into
 * Definitions. It can clear the assembly's existing views, creates a sheet with the definition's
 * title block, then passes each viewport to AddView, placed relative to the title block's bounding
 * box. CreateNewSheetDefinition appends a default six-view definition built from Orientation1
 * entries.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Properties;
using Mitero.RevitXT.View.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using static Mitero.RevitXT.Library.Views;

namespace Mitero.RevitXT.View.Controllers
{
    using Family = Autodesk.Revit.DB.Family;
    using Settings = Mitero.RevitXT.Properties.Settings;

    internal class AssemblyViewCreateController : RvtController
    {
        /// <summary>
        /// One entry per distinct AssemblyName, sorted by category then name in ReadData;
        /// ExecuteCreateAssemblyView indexes it with bindingIndex.
        /// </summary>
        public List<AssemblyModel> Assemblies { get; set; }

        /// <summary>
        /// The four orientation lists receive identical entries in the same order from ReadData;
        /// only Orientation1 is read in this class, by CreateNewSheetDefinition.
        /// </summary>
        public List<AssemblyViewDirectionModel> Orientation1 { get; set; }
        public List<AssemblyViewDirectionModel> Orientation2 { get; set; }
        public List<AssemblyViewDirectionModel> Orientation3 { get; set; }
        public List<AssemblyViewDirectionModel> Orientation4 { get; set; }
        /// <summary>
        /// Label order matches the UiModel.Alignment switch: 0 Top Left, 1 Bottom Left, 2 Top
        /// Right, 3 Bottom Right.
        /// </summary>
        public List<string> Alignments { get; set; }

        public List<FamilySymbolModel> Titleblocks { get; set; }

        public UiAssemblyViewCreateModel UiModel { get; set; }
        public List<AssemblySheetModel> Definitions { get; set; }
        public List<Autodesk.Revit.DB.View> ViewTemplates { get; set; }

        public AssemblyViewCreateController(UIApplication uiapp) : base(uiapp)
        {
            Assemblies = new List<AssemblyModel>();
            Orientation1 = new List<AssemblyViewDirectionModel>();
            Orientation2 = new List<AssemblyViewDirectionModel>();
            Orientation3 = new List<AssemblyViewDirectionModel>();
            Orientation4 = new List<AssemblyViewDirectionModel>();
            Definitions = new List<AssemblySheetModel>();
            // Reads from Doc, so the base constructor must already have set it.
            ViewTemplates = GetAllViewTemplates(Doc);
            Alignments = new List<string>();
            Titleblocks = new List<FamilySymbolModel>();
            // Settings load before ReadData. ReadData appends to the lists, so calling it again
            // would add the same entries a second time.
            LoadSettings();
            ReadData();
        }

        public override void LoadSettings()
        {
            var json = Properties.Settings.Default.UiAssemblyViewCreateModel;
            UiModel = UiAssemblyViewCreateModel.LoadJson(json);
        }

        public override void SaveSettings()
        {
            // Writes to the same setting LoadSettings reads; Save persists it between sessions.
            Settings.Default.UiAssemblyViewCreateModel = UiModel.GetJson();
            Settings.Default.Save();
        }

        /// <summary>
        /// Does nothing when UiModel.TitleBlock is null, although the sheet itself uses
        /// definition.TitleBlockSymbol. Both indices must be in range, or list indexing throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void ExecuteCreateAssemblyView(int bindingIndex, int definitionIndex)
        {
            if (UiModel.TitleBlock != null)
            {
                var definition = Definitions[definitionIndex];
                var assembly = Assemblies[bindingIndex];

                // The sub-transaction is started and committed even when DeleteExisting is false.
                // Deletion is finished before the new sheet is created.
                using (var t = new MySubTransaction(Doc))
                {
                    t.Start("Delete Existing Views");
                    if (definition.DeleteExisting)
                    {
                        assembly.DeleteExisting(Doc);
                    }
                    t.Commit();
                }

                // Create the assembly sheet
                var newSheet = AssemblyViewUtils.CreateSheet(Doc, assembly.RvtElement.Id, definition.TitleBlockSymbol.SymbolObj.Id);

                var hSpacing = UiModel.HorizontalOffset;
                var vSpacing = UiModel.VerticalOffset;

                var newOrigin = XYZ.Zero;
                var newView = (Autodesk.Revit.DB.View)newSheet;

                // If the new sheet holds no title block, the sheet is kept but no views are placed
                // on it.
                var titleblocks = Selection.GetFromView(Doc, newView, BuiltInCategory.OST_TitleBlocks);

                if (titleblocks.Count > 0)
                {
                    var bb = titleblocks[0].get_BoundingBox(newView);

                    // Determine Title Block alignment, set origin for views in the Sheet
                    switch (UiModel.Alignment)
                    {
                        // Each case sits half a horizontal offset and half a vertical offset in
                        // from one title block corner, plus one extra offset on each edge that
                        // meets the bottom or right side. For example, case 1 with bb.Min (0,0),
                        // hSpacing 0.2 and vSpacing 0.1 gives (0.1, 0.15).
                        case 1:
                            newOrigin = new XYZ(bb.Min.X + hSpacing / 2, bb.Min.Y + vSpacing * 3 / 2, 0);
                            break;
                        case 2:
                            newOrigin = new XYZ(bb.Max.X - hSpacing * 3 / 2, bb.Max.Y - vSpacing / 2, 0);
                            break;
                        case 3:
                            newOrigin = new XYZ(bb.Max.X - hSpacing * 3 / 2, bb.Min.Y + vSpacing * 3 / 2, 0);
                            break;
                        default:
                            newOrigin = new XYZ(bb.Min.X + hSpacing / 2, bb.Max.Y - vSpacing / 2, 0);
                            break;
                    }

                    // Add a detail view section per viewpoint to the new sheet layout
                    foreach (var viewpoint in definition.Viewports)
                    {
                        // Viewport centers are measured from the title block's top-left corner,
                        // with X growing right and Y growing down. For example, CenterX 0.5 and
                        // CenterY 0.35 with bb.Min.X 0 and bb.Max.Y 1.9 give (0.5, 1.55).
                        newOrigin = new XYZ(bb.Min.X + viewpoint.CenterX, bb.Max.Y - viewpoint.CenterY, 0);
                        AddView(newSheet, assembly, viewpoint, newOrigin);
                    }
                }
            }
        }

        public override void ReadData()
        {
            var assemblyInstances = Selection.GetFromModel(Doc, BuiltInCategory.OST_Assemblies);
            var asm = GetAllViews(Doc).Where(v => v.AssociatedAssemblyInstanceId != ElementId.InvalidElementId).ToList();

            var d = new List<string>();

            foreach (var assemblyInstance in assemblyInstances)
            {
                var binding = new AssemblyModel(assemblyInstance);
                // Only the first instance found under each AssemblyName is kept; later instances
                // with that name are skipped.
                if (!d.Contains(binding.AssemblyName))
                {
                    Assemblies.Add(binding);
                    d.Add(binding.AssemblyName);
                }
            }
            Assemblies = Assemblies.OrderBy(a => a.AssemblyCategory).ThenBy(a => a.AssemblyName).ToList();

            // The order matters to CreateNewSheetDefinition. Two ElevationTop entries, the plain
            // one and the "3D" one, come before the per-enum entries. So a FirstOrDefault lookup
            // on ElevationTop would hit the plain entry, and LastOrDefault reaches the one added
            // by the loop below.
            Orientation1.Add(new AssemblyViewDirectionModel(AssemblyDetailViewOrientation.ElevationTop, true, ""));
            Orientation2.Add(new AssemblyViewDirectionModel(AssemblyDetailViewOrientation.ElevationTop, true, ""));
            Orientation3.Add(new AssemblyViewDirectionModel(AssemblyDetailViewOrientation.ElevationTop, true, ""));
            Orientation4.Add(new AssemblyViewDirectionModel(AssemblyDetailViewOrientation.ElevationTop, true, ""));

            Orientation1.Add(new AssemblyViewDirectionModel(AssemblyDetailViewOrientation.ElevationTop, true, "3D"));

            Orientation2.Add(new AssemblyViewDirectionModel(AssemblyDetailViewOrientation.ElevationTop, true, "3D"));
            Orientation3.Add(new AssemblyViewDirectionModel(AssemblyDetailViewOrientation.ElevationTop, true, "3D"));
            Orientation4.Add(new AssemblyViewDirectionModel(AssemblyDetailViewOrientation.ElevationTop, true, "3D"));
            // Adds one entry per defined enum value, in value order, to each of the four lists.
            foreach (AssemblyDetailViewOrientation orientation in Enum.GetValues(typeof(AssemblyDetailViewOrientation)))
            {
                Orientation1.Add(new AssemblyViewDirectionModel(orientation, false, ""));
                Orientation2.Add(new AssemblyViewDirectionModel(orientation, false, ""));
                Orientation3.Add(new AssemblyViewDirectionModel(orientation, false, ""));
                Orientation4.Add(new AssemblyViewDirectionModel(orientation, false, ""));
            }

            Alignments.Add(Locale._T("Top Left"));
            Alignments.Add(Locale._T("Bottom Left"));
            Alignments.Add(Locale._T("Top Right"));
            Alignments.Add(Locale._T("Bottom Right"));

            // Only elements that are a Family contribute, with one Titleblocks entry per family
            // symbol. If none are loaded the list stays empty.
            var titleblocks = Selection.GetFamilies(Doc, BuiltInCategory.OST_TitleBlocks);
            foreach (var t in titleblocks)
            {
                if (t is Family tt)
                {
                    var x = tt.GetFamilySymbols();
                    foreach (var y in x)
                    {
                        Titleblocks.Add(new FamilySymbolModel(y));
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when ViewDirection is null or has an empty OrientationName. ViewTemplate
        /// must hold at least one element, because index 0 is read before the null check. The new
        /// view is placed at the sheet origin first and then moved so its bounding-box midpoint
        /// lands on location.
        /// </summary>
        private void AddView(ViewSheet sh, AssemblyModel ad, AssemblyViewportModel asvm, XYZ location)
        {
            var m = asvm.ViewDirection;

            if (m != null && m.OrientationName.Length > 0)
            {
                if (m.OrientationName.IsEqualTo("3D"))
                {
                    var view = AssemblyViewUtils.Create3DOrthographic(Doc, ad.RvtElement.Id);
                    view.Name = asvm.Name;
                    if (asvm.ViewTemplate[0] != null)
                        view.ApplyViewTemplateParameters(asvm.ViewTemplate[0]);
                    view.UpdateGraphics(Doc);

                    if (view is View3D v3d)
                    {
                        RefreshViews(UiApp);
                        sh.UpdateGraphics(Doc);
                        var v = sh.CreateViewport(v3d, XYZ.Zero);
                        if (v != null)
                        {
                            v.UpdateGraphics(Doc);

                            var localPt = location;
                            // Example: a viewport box from (1,1) to (1.4,1.3) has midpoint
                            // (1.2,1.15). With location (0.5,1.55) the move vector is (-0.7,0.4).
                            var currentPt = XyzExtensions.GetMidPoint(v.get_BoundingBox(sh));

                            v.MoveElement(Doc, localPt - currentPt);
                        }
                    }
                }
                else
                {
                    // Every name other than "3D" becomes a detail section in m.Orientation. It is
                    // placed only if the result is a ViewSection.
                    var view = AssemblyViewUtils.CreateDetailSection(Doc, ad.RvtElement.Id, m.Orientation);
                    view.Name = asvm.Name;
                    if (asvm.ViewTemplate[0] != null)
                    {
                        view.ApplyViewTemplateParameters(asvm.ViewTemplate[0]);
                    }
                    view.UpdateGraphics(Doc);

                    if (view is ViewSection v2d)
                    {
                        RefreshViews(UiApp);
                        sh.UpdateGraphics(Doc);
                        var v = sh.CreateViewport(v2d, XYZ.Zero);
                        if (v != null)
                        {
                            v.UpdateGraphics(Doc);

                            var locPt = location;
                            // Same centering as the 3D branch: the box midpoint is moved onto
                            // locPt.
                            var currPt = XyzExtensions.GetMidPoint(v.get_BoundingBox(sh));

                            v.MoveElement(Doc, locPt - currPt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Produces five elevation viewports plus one 3D viewport and appends them as a new
        /// definition. It throws InvalidOperationException from First when Titleblocks is empty.
        /// </summary>
        internal void CreateNewSheetDefinition()
        {
            var definition = new AssemblySheetModel();
            definition.Name = "Default";
            definition.TitleBlockSymbol = Titleblocks.First();
            definition.DeleteExisting = true;

            var viewPoint = new AssemblyViewportModel();

            viewPoint.CenterX = 0.5;
            viewPoint.CenterY = 0.35;
            viewPoint.Name = "Facade 1";
            // FirstOrDefault on ElevationFront picks the entry added by the enum loop, since the
            // earlier entries are all ElevationTop. The result is null if the enum lacks that
            // value.
            viewPoint.ViewDirection = Orientation1.Where(o => o.Orientation == AssemblyDetailViewOrientation.ElevationFront).FirstOrDefault();
            definition.Viewports.Add(viewPoint);

            viewPoint = new AssemblyViewportModel();
            viewPoint.CenterX = 1;
            viewPoint.CenterY = 0.35;
            viewPoint.Name = "Back";
            viewPoint.ViewDirection = Orientation1.Where(o => o.Orientation == AssemblyDetailViewOrientation.ElevationBack).FirstOrDefault();
            definition.Viewports.Add(viewPoint);

            viewPoint = new AssemblyViewportModel();
            viewPoint.CenterX = 1.5;
            viewPoint.CenterY = 0.35;
            viewPoint.Name = "Left";
            viewPoint.ViewDirection = Orientation1.Where(o => o.Orientation == AssemblyDetailViewOrientation.ElevationLeft).FirstOrDefault();
            definition.Viewports.Add(viewPoint);

            viewPoint = new AssemblyViewportModel();
            viewPoint.CenterX = 1.5;
            viewPoint.CenterY = 0.7;
            viewPoint.Name = "Right";
            viewPoint.ViewDirection = Orientation1.Where(o => o.Orientation == AssemblyDetailViewOrientation.ElevationRight).FirstOrDefault();
            definition.Viewports.Add(viewPoint);

            // This uses the same center (1.5, 0.7) as "Right", so both viewports are aimed at one
            // point.
            viewPoint = new AssemblyViewportModel();
            viewPoint.CenterX = 1.5;
            viewPoint.CenterY = 0.7;
            viewPoint.Name = "Top";
            // LastOrDefault skips the two ElevationTop entries added first in ReadData and takes
            // the one from the enum loop.
            viewPoint.ViewDirection = Orientation1.Where(o => o.Orientation == AssemblyDetailViewOrientation.ElevationTop).LastOrDefault();
            definition.Viewports.Add(viewPoint);

            viewPoint = new AssemblyViewportModel();
            viewPoint.CenterX = 1;
            viewPoint.CenterY = 0.25;
            viewPoint.Name = "3D";
            // The 3D entry is found by name because its Orientation is ElevationTop, like other
            // entries.
            viewPoint.ViewDirection = Orientation1.Where(o => o.OrientationName == "3D").FirstOrDefault();
            definition.Viewports.Add(viewPoint);

            // The new definition goes at index Definitions.Count - 1, which is the index
            // ExecuteCreateAssemblyView expects for it.
            Definitions.Add(definition);
        }
    }
}
