/*
 * Runs the annotation tools against Revit models built by SharedLibraryTests.Model from JSON
 * element lists, then reads back what the tools left in the document. UiApp wraps a model in a
 * UIApplication with a chosen selection, and the text case test depends on that selection, since
 * an unselected note must stay as it was. The parameter and legend tests depend on doc.ActiveView
 * instead, which is set before the command or form runs. Tools that change the model run between
 * Start and Commit of one Transaction, so every change lands in a single commit before the
 * assertions read the elements.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Annotation;
using Mitero.RevitXT.Annotation.Controllers;
using Mitero.RevitXT.Library;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    using View = Autodesk.Revit.DB.View;
    public class AnnotationTests
    {
        /// <summary>
        /// Gives a UIApplication whose active document is doc and whose selection holds exactly the
        /// given ids; calling it with no ids leaves the selection empty, as the legend and
        /// parameter tests do.
        /// </summary>
        private static UIApplication UiApp(Document doc, params long[] selected)
        {
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(selected.Select(i => new ElementId(i)).ToList());
            return uiapp;
        }

        [Fact]
        public void ToUpperCaseChangesTheSelectedTextNotesButKeepsTheUnitExceptions()
        {
            // Notes 10 and 11 are selected below and 12 is not, so the third assertion shows the
            // controller touches only the selection.
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 10, \"class\": \"TextNote\", \"category\": \"OST_TextNotes\", \"name\": \"T\", \"Text\": \"slab 20mm thick\" }," +
                "{ \"id\": 11, \"class\": \"TextNote\", \"category\": \"OST_TextNotes\", \"name\": \"T\", \"Text\": \"beam 3 kg\" }," +
                "{ \"id\": 12, \"class\": \"TextNote\", \"category\": \"OST_TextNotes\", \"name\": \"T\", \"Text\": \"not selected\" }");
            var uiapp = UiApp(doc, 10, 11);

            using (var t = new Transaction(doc, "t"))
            {
                t.Start();
                var controller = new ToUpperCaseController(uiapp) { Method = TextCaseE.UpperCase };
                controller.Execute();
                t.Commit();
            }

            // Every word is raised except the unit spellings: "slab 20mm thick" becomes "SLAB 20mm
            // THICK" and "beam 3 kg" becomes "BEAM 3 kg".
            Assert.Equal("SLAB 20mm THICK", ((TextNote)doc.GetElement(new ElementId(10))).Text);
            Assert.Equal("BEAM 3 kg", ((TextNote)doc.GetElement(new ElementId(11))).Text);
            Assert.Equal("not selected", ((TextNote)doc.GetElement(new ElementId(12))).Text);
        }

        [Fact]
        public void ReadParameterTestReadsTheViewDataOfTheActiveView()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"L1\", \"ViewType\": \"FloorPlan\"," +
                "  \"parameters\": { \"Mitero View Data\": \"{}\" } }");
            // The view already holds "{}" in its Mitero View Data parameter, and the command works
            // on the active view, so the view has to be made active before Execute.
            doc.ActiveView = (View)doc.GetElement(new ElementId(3));
            string message = null;

            var result = new ReadParameterTest().Execute(new ExternalCommandData(UiApp(doc)), ref message, null);

            Assert.Equal(Result.Succeeded, result);
            // The stored value is still "{}" after the command has succeeded.
            Assert.Equal("{}", Parameters.get_Parameter(doc.ActiveView, Mitero_Parameters.Mitero_VIEW_DATA).AsString());
        }

        /// <summary>
        /// Legend view 3 already holds a legend component (5) and a text note (6). Window types 21
        /// (W 100) and 22 (W 80) have one and two instances, so there are three windows in all.
        /// Family 40 defines the row's instance parameters, and 41 is its annotation type, 4 ft
        /// wide and 1 ft high.
        /// </summary>
        private const string WindowsModel =
            "{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }," +
            "{ \"id\": 3, \"class\": \"View\", \"category\": \"OST_Views\", \"name\": \"Window Legend\", \"ViewType\": \"Legend\", \"Scale\": 50 }," +
            "{ \"id\": 5, \"class\": \"Element\", \"category\": \"OST_LegendComponents\", \"name\": \"Legend Component\", \"OwnerViewId\": 3," +
            "  \"location\": [0,0,0], \"bbox\": { \"min\": [-1,-1,0], \"max\": [1,1,0] }," +
            "  \"parameters\": { \"LEGEND_COMPONENT\": { \"value\": 21, \"spec\": \"Reference.Material\" }, \"LEGEND_COMPONENT_VIEW\": -8 } }," +
            "{ \"id\": 6, \"class\": \"TextNote\", \"category\": \"OST_TextNotes\", \"name\": \"Old\", \"OwnerViewId\": 3, \"Text\": \"old\" }," +
            "{ \"id\": 20, \"class\": \"Family\", \"name\": \"Window\" }," +
            "{ \"id\": 21, \"class\": \"FamilySymbol\", \"category\": \"OST_Windows\", \"name\": \"W 100\", \"FamilyId\": 20, \"parameters\": { \"Comments\": \"b\" } }," +
            "{ \"id\": 22, \"class\": \"FamilySymbol\", \"category\": \"OST_Windows\", \"name\": \"W 80\", \"FamilyId\": 20, \"parameters\": { \"Comments\": \"a\" } }," +
            "{ \"id\": 30, \"class\": \"FamilyInstance\", \"category\": \"OST_Windows\", \"name\": \"W 100\", \"type\": 21, \"level\": 1, \"location\": [0,0,0] }," +
            "{ \"id\": 31, \"class\": \"FamilyInstance\", \"category\": \"OST_Windows\", \"name\": \"W 80\", \"type\": 22, \"level\": 1, \"location\": [5,0,0] }," +
            "{ \"id\": 32, \"class\": \"FamilyInstance\", \"category\": \"OST_Windows\", \"name\": \"W 80\", \"type\": 22, \"level\": 1, \"location\": [9,0,0] }," +
            "{ \"id\": 40, \"class\": \"Family\", \"name\": \"Legend Row\"," +
            "  \"instanceParameters\": { \"Column1\": \"\", \"Count\": \"\", \"Symbol\": \"\", \"Is Header\": 0 } }," +
            "{ \"id\": 41, \"class\": \"AnnotationSymbolType\", \"category\": \"OST_GenericAnnotation\", \"name\": \"Legend Row\", \"FamilyId\": 40," +
            "  \"bbox\": { \"min\": [0,-1,0], \"max\": [4,0,0] } }";

        // Without grouping each window gets a row; grouped, each window type gets one.
        [Theory]
        [InlineData(false, new long[] { 21, 22, 22 })]
        [InlineData(true, new long[] { 21, 22 })]
        public void WindowLegendPlacesAHeaderAndARowWithItsComponentPerWindowInTheLegendView(bool groupSimilar, long[] componentTypes)
        {
            var doc = SharedLibraryTests.Model(WindowsModel);
            var legendView = (View)doc.GetElement(new ElementId(3));
            doc.ActiveView = legendView;
            var uiapp = UiApp(doc);

            using (var t = new Transaction(doc, "t"))
            {
                t.Start();
                using (var form = new WindowLegendForm(uiapp, BuiltInCategory.OST_Windows))
                {
                    // The form offers "Legend Row" on its own, since type 41 is the model's only
                    // generic annotation.
                    Assert.Equal("Legend Row", form.cmbFamily.Text);
                    form.chkGroupSimilar.Checked = groupSimilar;
                    form.CreateLegend();
                }
                t.Commit();
            }

            var inView = new FilteredElementCollector(doc, legendView.Id).ToElements();
            var rows = inView.OfType<AnnotationSymbol>().ToList();
            // One header row plus one row for each entry: ungrouped gives 3 + 1 = 4 rows, grouped
            // gives 2 + 1 = 3.
            Assert.Equal(componentTypes.Length + 1, rows.Count);
            Assert.All(rows, r => Assert.Equal(new ElementId(41), r.GetTypeId()));
            // Elements without a category are skipped before their category id is read.
            var components = inView.Where(e => e.Category != null && e.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LegendComponents).ToList();
            // Each row's legend component shows a window type, and the ids are compared in sorted
            // order: 21, 22, 22 ungrouped, or 21, 22 grouped.
            Assert.Equal(componentTypes, components.Select(c => c.get_Parameter(BuiltInParameter.LEGEND_COMPONENT).AsElementId().Value).OrderBy(v => v));
            // The rows carry their family's instance parameters: the header's titles, then a window type and its count a row.
            var header = Assert.Single(rows, r => r.LookupParameter("Is Header").AsInteger() == 1);
            Assert.Equal(new[] { "Family and Type", "Count" }, new[] { "Column1", "Count" }.Select(n => header.LookupParameter(n).AsString()));
            var body = rows.Where(r => r != header).ToList();
            // Type 21 maps to "Window: W 100" and 22 to "Window: W 80"; when sorted, "W 100" comes
            // before "W 80", so the order matches the ascending ids.
            Assert.Equal(componentTypes.Select(t => t == 21 ? "Window: W 100" : "Window: W 80"), body.Select(r => r.LookupParameter("Column1").AsString()).OrderBy(n => n));
            // The three windows are counted whichever way the rows are split: 1 + 1 + 1 ungrouped,
            // or 1 + 2 grouped.
            Assert.Equal(3, body.Sum(r => int.Parse(r.LookupParameter("Count").AsString())));
            // The component and the note that were in the legend view before CreateLegend are gone
            // from the document.
            Assert.Null(doc.GetElement(new ElementId(5)));
            Assert.Null(doc.GetElement(new ElementId(6)));
        }
    }
}
