/*
 * Exercises the sheet listing, line style cleanup, view filter propagation and slope analysis
 * tools against models loaded from JSON. Open writes a model string to a temp file, loads it into
 * a new application and wraps it as command data with an active UIDocument. Each test then drives
 * a view model, a command's Execute or an analysis manager, and reads the results back from the
 * document. In these tests, work that a handler does through an external event is only seen after
 * RaiseIdling, so several tests check state both before and after that call. The model constants
 * are written with single quotes, which are turned into double quotes before the JSON is written
 * to disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.LinestyleCleanup.ViewModels;
using Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.ViewModels;
using Mitero.LANROVIA.RevitTools.Service.LinestyleCleanupDomain;
using Mitero.LANROVIA.RevitTools.Shared.Models;
using Mitero.LANROVIA.SlopeAnalyzer;
using Mitero.LANROVIA.SlopeAnalyzer.AVF;
using Mitero.LANROVIA.SlopeAnalyzer.Services;
using Mitero.LANROVIA.SlopeAnalyzer.ViewModels;
using Mitero.LANROVIA.ViewFilterPropagator;
using Mitero.LANROVIA.ViewFilterPropagator.PropagateFiltersDomain;
using Xunit;
using AppServices = Autodesk.Revit.ApplicationServices;

namespace Mitero.RevitXT.Tests
{
    using View = Autodesk.Revit.DB.View;
    public class LanroviaTests
    {
        // Two views on two sheets: plan 3 on A101, drafting view 4 on A102; detail line 10 lies in view 4 only.
        const string SheetsModel = @"{ 'title': 'Sheets', 'activeView': 3, 'elements': [
            { 'id': 1, 'class': 'Level', 'category': 'OST_Levels', 'name': 'Level 1' },
            { 'id': 3, 'class': 'ViewPlan', 'category': 'OST_Views', 'name': 'Level 1', 'level': 1, 'ViewType': 'FloorPlan' },
            { 'id': 4, 'class': 'ViewDrafting', 'category': 'OST_Views', 'name': 'Detail 1', 'ViewType': 'DraftingView' },
            { 'id': 5, 'class': 'ViewSheet', 'category': 'OST_Sheets', 'name': 'A101', 'SheetNumber': 'A101' },
            { 'id': 6, 'class': 'ViewSheet', 'category': 'OST_Sheets', 'name': 'A102', 'SheetNumber': 'A102' },
            { 'id': 7, 'class': 'Viewport', 'category': 'OST_Viewports', 'name': 'Level 1', 'OwnerViewId': 5, 'ViewId': 3 },
            { 'id': 8, 'class': 'Viewport', 'category': 'OST_Viewports', 'name': 'Detail 1', 'OwnerViewId': 6, 'ViewId': 4 },
            { 'id': 10, 'class': 'DetailLine', 'category': 'OST_Lines', 'name': 'Lines', 'OwnerViewId': 4 },
            { 'id': 11, 'class': 'Wall', 'category': 'OST_Walls', 'name': 'Generic 200', 'level': 1, 'bbox': { 'min': [0, 0, 0], 'max': [4, 0.5, 3] } } ] }";

        // Line styles 21/22 are standard names, 23/24 are not; 24 is red. Line 30 uses 23, line 31 uses 24.
        const string LinesModel = @"{ 'title': 'Lines', 'activeView': 3, 'elements': [
            { 'id': 3, 'class': 'ViewDrafting', 'category': 'OST_Views', 'name': 'Detail 1', 'ViewType': 'DraftingView' },
            { 'id': 20, 'class': 'GraphicsStyle', 'category': 'OST_Lines', 'name': 'Lines' },
            { 'id': 21, 'class': 'GraphicsStyle', 'category': 'OST_Lines', 'name': 'Thin Lines', 'LineWeight': 1 },
            { 'id': 22, 'class': 'GraphicsStyle', 'category': 'OST_Lines', 'name': 'Wide Lines', 'LineWeight': 5 },
            { 'id': 23, 'class': 'GraphicsStyle', 'category': 'OST_Lines', 'name': 'Old Thin', 'LineWeight': 1 },
            { 'id': 24, 'class': 'GraphicsStyle', 'category': 'OST_Lines', 'name': 'Red Thin', 'LineWeight': 1, 'LineColor': { 'red': 255, 'green': 0, 'blue': 0 } },
            { 'id': 30, 'class': 'DetailLine', 'category': 'OST_Lines', 'OwnerViewId': 3, 'LineStyleId': 23 },
            { 'id': 31, 'class': 'DetailLine', 'category': 'OST_Lines', 'OwnerViewId': 3, 'LineStyleId': 24 } ] }";

        // Template 40 shows filter 50; plan 3 has no template; plan 41 uses template 42, which has no filters.
        const string FiltersModel = @"{ 'title': 'Filters', 'activeView': 3, 'elements': [
            { 'id': 50, 'class': 'ParameterFilterElement', 'name': 'Fire walls' },
            { 'id': 40, 'class': 'ViewPlan', 'category': 'OST_Views', 'name': 'Plan template', 'IsTemplate': true, 'FilterIds': [50] },
            { 'id': 42, 'class': 'ViewPlan', 'category': 'OST_Views', 'name': 'Other template', 'IsTemplate': true },
            { 'id': 3, 'class': 'ViewPlan', 'category': 'OST_Views', 'name': 'Level 1', 'ViewType': 'FloorPlan' },
            { 'id': 41, 'class': 'ViewPlan', 'category': 'OST_Views', 'name': 'Level 2', 'ViewType': 'FloorPlan', 'ViewTemplateId': 42 },
            { 'id': 43, 'class': 'ViewSchedule', 'category': 'OST_Views', 'name': 'Door schedule', 'ViewType': 'Schedule' } ] }";

        /// <summary>
        /// A random file name under the temp path gives each call its own file. Swapping quotes
        /// makes the single-quoted constants valid JSON. The tests below expect the loaded
        /// document's active view to be the element named by the model's activeView.
        /// </summary>
        static ExternalCommandData Open(string json)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");
            File.WriteAllText(path, json.Replace('\'', '"'));
            var app = new AppServices.Application();
            var doc = ModelFile.Open(app, path);
            return new ExternalCommandData(new UIApplication(app) { ActiveUIDocument = new UIDocument(doc) });
        }

        static Document Doc(ExternalCommandData data) => data.Application.ActiveUIDocument.Document;

        static ElementId Id(long id) => new ElementId(id);

        /// <summary>
        /// Builds a planar face with one closed loop of four edges. The corners run origin, +x,
        /// +x+y, +y, and (i + 1) % 4 joins the last corner back to the first. The normal is x cross
        /// y, normalized. For example, BasisX with (0,1,1)/√2 gives (0,-1,1)/√2, which is 45
        /// degrees from vertical.
        /// </summary>
        static PlanarFace Square(XYZ origin, XYZ xVector, XYZ yVector)
        {
            var corners = new[] { origin, origin + xVector, origin + xVector + yVector, origin + yVector };
            var loop = new EdgeArray();
            for (var i = 0; i < 4; i++) loop.Add(new Edge(Line.CreateBound(corners[i], corners[(i + 1) % 4])));
            var face = new PlanarFace { Origin = origin, XVector = xVector, YVector = yVector, FaceNormal = xVector.CrossProduct(yVector).Normalize() };
            face.EdgeLoops.Add(loop);
            return face;
        }

        /// <summary>
        /// Flattens every value at every point of every primitive in the view's SpatialFieldManager
        /// into one list. An empty list means nothing is painted.
        /// </summary>
        static List<double> Painted(View view) => SpatialFieldManager.GetSpatialFieldManager(view).Primitives.Values
            .SelectMany(p => p.Values.Values.SelectMany(v => v.Values)).ToList();

        // ListSheetsContainingElement: RebuildingViewsEventHandler finds the sheets showing the elements, first
        // those given at the start, then those picked after the Add button's event has run.
        [Fact]
        public void RebuildingViewsHandlerListsTheSheetsShowingEachElement()
        {
            var data = Open(SheetsModel);
            var vm = new ListSheetsContainingElementVM(data, new[] { Id(10) });

            var line = Assert.Single(vm.SelectedElements);
            Assert.Equal(Id(10), line.ID);
            Assert.Equal(new[] { "A102" }, line.viewSheets.Select(s => s.Name));
            Assert.Equal(new[] { "Detail 1" }, line.views.Select(v => v.Name));

            // The add command is given wall 11 through the current selection. Its sheets are only
            // expected to be listed after Idling is raised.
            data.Application.ActiveUIDocument.Selection.SetElementIds(new[] { Id(11) });
            vm.cmd_Add.Execute(null);
            data.Application.RaiseIdling();

            var wall = vm.SelectedElements.Single(e => e.ID == Id(11));
            // Names are sorted so that the check does not depend on listing order.
            Assert.Equal(new[] { "A101", "A102" }, wall.viewSheets.Select(s => s.Name).OrderBy(n => n));
        }

        // OpenViewEventHandler: a sheet or view of the list becomes the active view when the event runs.
        [Fact]
        public void OpenViewHandlerActivatesTheChosenSheetOrView()
        {
            var data = Open(SheetsModel);
            var vm = new ListSheetsContainingElementVM(data, new[] { Id(10) });
            var sheet = vm.SelectedElements[0].viewSheets[0];

            vm.ClickOpenInSheet(new List<BaseModel> { sheet });
            // Before Idling is raised the active view is still plan 3, so the switch to the sheet
            // waits for the event.
            Assert.Equal(Id(3), Doc(data).ActiveView.Id);
            data.Application.RaiseIdling();
            Assert.Equal(Id(6), Doc(data).ActiveView.Id);

            // The sheet's first view is drafting view 4.
            vm.ClickOpenInView(new List<BaseModel> { sheet.views[0] });
            data.Application.RaiseIdling();
            Assert.Equal(Id(4), Doc(data).ActiveView.Id);
        }

        // 008 LinestyleCleanup: the dialog's view model maps a clicked non-standard style onto the chosen standard one.
        [Fact]
        public void LinestyleCleanupMapsAStyleOntoTheSelectedStandard()
        {
            var data = Open(LinesModel);
            var vm = new LinestyleCleanupVM(data);
            // Style "Lines" (id 20) has no line weight set and is expected in neither list.
            Assert.Equal(new[] { "Thin Lines", "Wide Lines" }, vm.StandardStyles.Select(s => s.Name));
            Assert.Equal(new[] { "Old Thin", "Red Thin" }, vm.NonStandardStyles.Select(s => s.Name));

            // The standard is chosen before the mapping call, so that call maps Red Thin onto Wide
            // Lines.
            vm.SelectedStandard = vm.StandardStyles.Single(s => s.Name == "Wide Lines");
            vm.ProcessMapping(vm.NonStandardStyles.Single(s => s.Name == "Red Thin"));

            var doc = Doc(data);
            Assert.Equal(Id(22), ((CurveElement)doc.GetElement(Id(31))).LineStyle.Id);
            Assert.Null(doc.GetElement(Id(24)));
            Assert.Equal(Id(23), ((CurveElement)doc.GetElement(Id(30))).LineStyle.Id);
            Assert.Equal(new[] { "Old Thin" }, vm.NonStandardStyles.Select(s => s.Name));
        }

        // 010 LinestyleCleanup: a non-standard style that looks like a standard one is replaced by it; others stay.
        [Fact]
        public void LinestyleCleanupCommandReplacesLookAlikeStyles()
        {
            var data = Open(LinesModel);
            string message = null;
            // The command runs without any user choice. Style 23 has the same weight as Thin Lines
            // and, like it, no colour set. Style 24 differs from it only by being red.
            var result = new Mitero.LANROVIA.LinestyleCleanup.LinestyleCleanup_Command().Execute(data, ref message, new ElementSet());

            var doc = Doc(data);
            Assert.Equal(Result.Succeeded, result);
            Assert.Null(doc.GetElement(Id(23)));
            Assert.Equal(Id(21), ((CurveElement)doc.GetElement(Id(30))).LineStyle.Id);
            Assert.NotNull(doc.GetElement(Id(24)));
            Assert.Equal(Id(24), ((CurveElement)doc.GetElement(Id(31))).LineStyle.Id);
        }

        // ViewFilterPropagator: the templates' filters, with their visibility, reach every view (or its template).
        [Fact]
        public void ViewFilterPropagatorAppliesTheTemplatesFiltersToTheViews()
        {
            var data = Open(FiltersModel);
            var doc = Doc(data);
            var template = (View)doc.GetElement(Id(40));
            // The filter is hidden on the template first, so the test can check that its
            // visibility is copied and not just the filter.
            using (var t = new Transaction(doc, "hide")) { t.Start(); template.SetFilterVisibility(Id(50), false); t.Commit(); }

            string message = null;
            var result = new ViewFilterPropagator_Command().Execute(data, ref message, new ElementSet());

            // Plan 3 has no template, so it gets filter 50 itself, hidden as on template 40. Plan
            // 41 stays empty because its template 42 receives the filter instead. Schedule 43 gets
            // no filter.
            Assert.Equal(Result.Succeeded, result);
            var plan = (View)doc.GetElement(Id(3));
            Assert.Equal(new[] { Id(50) }, plan.GetFilters());
            Assert.False(plan.GetFilterVisibility(Id(50)));
            Assert.Empty(((View)doc.GetElement(Id(41))).GetFilters());
            Assert.Equal(new[] { Id(50) }, ((View)doc.GetElement(Id(42))).GetFilters());
            Assert.Empty(((View)doc.GetElement(Id(43))).GetFilters());
        }

        // SlopeAnalyzer: with Max and a 30 degree limit, the 45 degree face is painted 1 and the flat face 0.
        [Fact]
        public void SlopeAnalyzerPaintsFacesSteeperThanTheLimit()
        {
            // The sheets model is used here only for its active plan view and for wall 11.
            var data = Open(SheetsModel);
            var view = Doc(data).ActiveView;
            // The flat face's normal is +z, a slope of 0. The steep face's normal is (0,-1,1)/√2,
            // a slope of 45 degrees.
            var flat = Square(XYZ.Zero, XYZ.BasisX, XYZ.BasisY);
            var steep = Square(new XYZ(5, 0, 0), XYZ.BasisX, new XYZ(0, 1, 1).Normalize());

            var avf = new AVFManager(view);
            Assert.False(avf.ViewHasAVF());
            // True means the pattern and the value were accepted.
            Assert.True(avf.SetUserOptions(SlopeAnalyzerOptions.Max, "Degree", "30"));
            avf.PaintAVF(new List<Face> { flat, steep });

            // One primitive is expected per face, in the order the list gave them, so
            // primitives[0] is the flat face and primitives[1] the steep one. Every sample point
            // on a face carries the same value.
            var primitives = SpatialFieldManager.GetSpatialFieldManager(view).Primitives.Values.ToList();
            Assert.Equal(2, primitives.Count);
            Assert.NotEmpty(primitives[0].Values.Values);
            Assert.All(primitives[0].Values.Values, v => Assert.Equal(0.0, v.Values[0]));
            Assert.All(primitives[1].Values.Values, v => Assert.Equal(1.0, v.Values[0]));
            Assert.True(avf.ViewHasAVF());

            avf.ClearResultsFromView();
            Assert.Empty(Painted(view));

            // The command takes wall 11's faces from its geometry (its box): one faces up; its four sides and its bottom (facing down) pass the limit.
            var getAllFaces = typeof(SlopeAnalyzer_Command).GetMethod("GetAllFaces", BindingFlags.NonPublic | BindingFlags.Instance);
            var wall = Doc(data).GetElement(Id(11));
            // GetAllFaces is non-public, so it is reached through reflection with the element, the
            // view and a faces option. With TopFacesOnly it yields a single face of the wall's
            // box.
            Assert.Single((List<Face>)getAllFaces.Invoke(new SlopeAnalyzer_Command(), new object[] { wall, view, FacesOption.TopFacesOnly }));
            var faces = (List<Face>)getAllFaces.Invoke(new SlopeAnalyzer_Command(), new object[] { wall, view, FacesOption.AllFaces });
            avf.PaintAVF(faces);
            // Each primitive's first value is read and the values are sorted, so face order is not
            // checked. Only the top face stays under 30 degrees.
            Assert.Equal(new[] { 0.0, 1.0, 1.0, 1.0, 1.0, 1.0 }, SpatialFieldManager.GetSpatialFieldManager(view).Primitives.Values.Select(p => p.Values.Values[0].Values[0]).OrderBy(v => v));
        }

        [Fact]
        public void SlopeInputIsConvertedPerPatternAndOutOfRangeIsRefused()
        {
            var computer = new SlopeComputer();
            // Degree turns 45 into π/4 radians. Inch/Feet reads rise per 12 inches, so 6 gives
            // atan(6/12) = atan(0.5). Proportion 0.25 gives atan(0.25). Results are compared to 9
            // decimal places.
            Assert.Equal(Math.PI / 4, computer.ConvertUserInputToSlope("Degree", "45"), 9);
            Assert.Equal(Math.Atan(0.5), computer.ConvertUserInputToSlope("Inch/Feet", "6"), 9);
            Assert.Equal(Math.Atan(0.25), computer.ConvertUserInputToSlope("Proportion", "0.25"), 9);
            // An input of 95 degrees is out of range and yields double.MinValue as the refusal
            // value.
            Assert.Equal(double.MinValue, computer.ConvertUserInputToSlope("Degree", "95"));
            // Inches per foot of 12 or more are refused with the same error dialog as other invalid input.
            var output = new StringWriter();
            // The error text is looked for in console output, so Console.Out is swapped for a
            // StringWriter. The finally block puts the old writer back even if the assert fails.
            var console = Console.Out;
            Console.SetOut(output);
            try { Assert.Equal(double.MinValue, computer.ConvertUserInputToSlope("Inch/Feet", "12/0")); }
            finally { Console.SetOut(console); }
            Assert.Contains("input should be a value between 0-12", output.ToString());

            var avf = new AVFManager(Doc(Open(SheetsModel)).ActiveView);
            // SetUserOptions reports false when the slope value is refused. With Min, an empty
            // pattern and an empty value are accepted.
            Assert.False(avf.SetUserOptions(SlopeAnalyzerOptions.Min, "Degree", "95"));
            Assert.True(avf.SetUserOptions(SlopeAnalyzerOptions.Min, "", ""));
        }

        [Fact]
        public void WarpPaintsOnlyCurvedFacesAndMaxNeedsAPattern()
        {
            var data = Open(SheetsModel);
            var view = Doc(data).ActiveView;
            var avf = new AVFManager(view);
            // Warp takes neither a pattern nor a value, so null is passed for both.
            avf.SetUserOptions(SlopeAnalyzerOptions.Warp, null, null);
            avf.PaintAVF(new List<Face> { Square(XYZ.Zero, XYZ.BasisX, XYZ.BasisY) });
            // A planar face is not curved, so no primitive is created at all, not even one holding
            // zeros.
            Assert.Empty(SpatialFieldManager.GetSpatialFieldManager(view).Primitives);

            var vm = new SlopeAnalyzerVM(data) { SelectedPattern = null, SelectedAnalyzeOption = SlopeAnalyzerOptions.Max };
            // Max without a selected pattern is refused. Warp then applies with an empty value.
            Assert.False(vm.Apply("30"));
            vm.SelectedAnalyzeOption = SlopeAnalyzerOptions.Warp;
            Assert.True(vm.Apply(""));
        }

        [Fact]
        public void LineStandardsComeFromTheEmbeddedFileOrFromATemplate()
        {
            var data = Open(LinesModel);
            // With no template given, the standards come from the built-in list: Thin Lines is one
            // of them and Old Thin is not.
            var standards = new LinestyleUtilities(data).GetLineStandardsFromSettings().ToList();
            Assert.Contains("Thin Lines", standards);
            Assert.DoesNotContain("Old Thin", standards);

            // A template file whose only line style is Old Thin, so reading standards from it
            // makes Old Thin the sole standard.
            var template = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");
            File.WriteAllText(template, @"{ 'title': 'Template', 'elements': [
                { 'id': 5, 'class': 'GraphicsStyle', 'category': 'OST_Lines', 'name': 'Old Thin' } ] }".Replace('\'', '"'));
            var vm = new LinestyleCleanupVM(data);
            vm.GetStandardsFromSettings(template);
            Assert.Equal(new[] { "Old Thin" }, vm.StandardStyles.Select(s => s.Name));
            // Every other style of the document, including the former standards, becomes
            // non-standard in document order. "Lines" (20) is again left out.
            Assert.Equal(new[] { "Thin Lines", "Wide Lines", "Red Thin" }, vm.NonStandardStyles.Select(s => s.Name));
        }

        [Fact]
        public void AFilterAlreadyOnTheViewKeepsItsSettings()
        {
            var data = Open(FiltersModel);
            var doc = Doc(data);
            var template = (View)doc.GetElement(Id(40));
            // The model asks for the filter hidden, but template 40 already carries filter 50.
            var filter = new FilterModel((FilterElement)doc.GetElement(Id(50)), template) { FilterVisibility = false };

            using (var t = new Transaction(doc, "apply"))
            {
                t.Start();
                new ViewInfo(template).ApplyFilters(new List<FilterModel> { filter });
                t.Commit();
            }

            // ApplyFilters leaves a filter that is already on the view as it was, so it stays
            // visible.
            Assert.True(template.GetFilterVisibility(Id(50)));
        }
    }
}
