/*
 * Drives the BIM query and data-link forms against a small wall model. The tests reach the forms'
 * private controls and click handlers through reflection, doing what a user would do in the UI.
 * Each form test starts a MyTransaction before building the form and commits it after the form is
 * disposed, so edits the form makes fall inside a started transaction. Walls holds one level, a
 * project location, wall type 2 with a type comment, and wall 10 of that type with Comments and
 * Mark values.
 */
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Family;
using Mitero.RevitXT.Library;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using Telerik.WinControls.UI;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class BimqlTests
    {
        private const string Walls =
            "{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }," +
            "{ \"id\": 5, \"class\": \"ProjectLocation\", \"name\": \"Internal\" }," +
            "{ \"id\": 2, \"class\": \"WallType\", \"category\": \"OST_Walls\", \"name\": \"Generic 200\", \"parameters\": { \"ALL_MODEL_TYPE_COMMENTS\": \"tc\" } }," +
            "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"Generic 200\", \"type\": 2, \"level\": 1," +
            "  \"location\": { \"start\": [0,0,0], \"end\": [10,0,0] }, \"parameters\": { \"Comments\": \"north\", \"ALL_MODEL_MARK\": \"W1\" } }";

        /// <summary>
        /// Reads a private instance field by name. GetField returns null for a wrong name, so a
        /// renamed field shows up here as a NullReferenceException, and a field of another type
        /// makes the cast throw.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // The form opened on a selected wall shows it in the grid; a value changed there and applied changes the wall.
        [Fact]
        public void BimqlFormWritesAChangedGridValueBackToTheElement()
        {
            var doc = SharedLibraryTests.Model(Walls);
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(10) });
            using (var t = new MyTransaction(doc))
            {
                t.Start("BIM Query");
                using (var form = new BIMQLForm(uiapp))
                {
                    var view = Field<WorkbookView>(form, "xlsInst");
                    // The grid is searched by content. The worksheet whose cell at row 3, column 0
                    // reads 10 holds wall 10. Row 2 is the header row, searched over its first 40
                    // columns for Comments. First throws if no sheet or column matches.
                    var sheet = view.ActiveWorkbook.Worksheets.Cast<IWorksheet>().First(s => s.Cells[3, 0].Text == "10");
                    int col = Enumerable.Range(0, 40).First(c => sheet.Cells[2, c].Text == "Comments");
                    Assert.Equal("north", sheet.Cells[3, col].Text);

                    sheet.Cells[3, col].Value = "south";
                    // The Apply handler is invoked with null sender and arguments, which works
                    // only while it ignores them.
                    form.GetType().GetMethod("btnApply_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
                }
                t.Commit();
            }
            // Read after the form is disposed and the transaction committed, so the value checked
            // is the one kept in the document.
            Assert.Equal("south", doc.GetElement(new ElementId(10)).LookupParameter("Comments").AsString());
        }

        // A length typed in the grid that the project units cannot read keeps the number typed instead of becoming zero.
        [Fact]
        public void BimqlKeepsALengthTheProjectUnitsCannotRead()
        {
            var doc = SharedLibraryTests.Model(Walls);
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as decimal separator, so 1,5 is expected to come back as 1.5. The
            // old culture is restored in finally so later tests on this thread keep their own
            // number format.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                using (var t = new MyTransaction(doc))
                {
                    t.Start("BIM Query");
                    Assert.Equal(1.5, new ProjectUnitData(doc.GetUnits(), uiapp).GetProjectLength("1,5"));
                    t.Commit();
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // A numbered sheet is kept in the query; view templates are skipped only when asked.
        [Fact]
        public void BimqlKeepsNumberedSheets()
        {
            var doc = SharedLibraryTests.Model(Walls + "," +
                "{ \"id\": 20, \"class\": \"ViewSheet\", \"category\": \"OST_Sheets\", \"name\": \"Plan\", \"SheetNumber\": \"A101\" }");
            var sheet = doc.GetElement(new ElementId(20));
            // With true as the second argument SkipElement keeps sheet A101 (returns false), and
            // with false it skips it.
            Assert.False(Mitero.RevitXT.Library.Data.DataLinkData.SkipElement(sheet, true));
            Assert.True(Mitero.RevitXT.Library.Data.DataLinkData.SkipElement(sheet, false));
        }

        // A query that is only a schedule clause reads the schedule into a sheet named after it.
        [Fact]
        public void BimqlFormRefreshesAQueryThatStartsWithASchedule()
        {
            var doc = SharedLibraryTests.Model(Walls + "," +
                "{ \"id\": 6, \"class\": \"ViewSchedule\", \"category\": \"OST_Views\", \"name\": \"Wall Schedule\", \"ViewType\": \"Schedule\" }," +
                "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"level\": 1, \"ViewType\": \"FloorPlan\" }");
            doc.ActiveView = (Autodesk.Revit.DB.View)doc.GetElement(new ElementId(3));
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            using (var t = new MyTransaction(doc))
            {
                t.Start("BIM Query");
                using (var form = new BIMQLForm(uiapp))
                {
                    // The query is typed into the private txtBIMQL box and Refresh is invoked. The
                    // schedule's data is expected in a worksheet named after the schedule followed
                    // by Schedule, here Wall Schedule Schedule.
                    Field<System.Windows.Forms.Control>(form, "txtBIMQL").Text = "Schedule(Wall Schedule)";
                    form.GetType().GetMethod("btnRefresh_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });

                    var view = Field<WorkbookView>(form, "xlsInst");
                    Assert.Contains("Wall Schedule Schedule", view.ActiveWorkbook.Worksheets.Cast<IWorksheet>().Select(s => s.Name));
                }
                t.Commit();
            }
        }

        // Checking a category in the data-link form lists its instance and type parameters; OK selects the category.
        [Fact]
        public void DataLinkCategoryFormListsTheParametersOfACheckedCategory()
        {
            var doc = SharedLibraryTests.Model(Walls);
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            using (var form = new DataLinkCategoryForm(uiapp, false))
            {
                var tree = Field<Mitero.Library.Components.TreeViewToolbar2>(form, "treeCategory").TreeView;
                // Categories sit one level below the top nodes, so the search flattens every top
                // node's children and takes the first one named Walls.
                var walls = tree.Nodes.SelectMany(n => n.Nodes).First(n => n.Text == "Walls");
                walls.Checked = true;

                // Checking Walls fills it with an instance node and a type node, each holding
                // group nodes whose children are parameters. Flattening past the groups gives
                // ALL_MODEL_MARK and Comments, set on wall 10, and ALL_MODEL_TYPE_COMMENTS, set on
                // wall type 2.
                Assert.Equal(new[] { "Instance Parameter", "Type Parameter" }, walls.Nodes.Select(n => n.Text));
                Assert.Equal(new[] { "ALL_MODEL_MARK", "Comments" }, walls.Nodes[0].Nodes.SelectMany(g => g.Nodes).Select(n => n.Text));
                Assert.Equal(new[] { "ALL_MODEL_TYPE_COMMENTS" }, walls.Nodes[1].Nodes.SelectMany(g => g.Nodes).Select(n => n.Text));

                // After OK the controller holds the one checked category and a single parameter
                // selection whose property string is Walls.*.*.
                form.GetType().GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
                Assert.Equal("Walls", form.Controller.SelectedCategories.Single().CategoryNameProperty);
                Assert.Equal("Walls.*.*", form.Controller.SelectedParameters.Single().GetPropertyString());
            }
        }
    }
}
