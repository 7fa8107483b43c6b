/*
 * Tests the family export and import dialogs, the schedule export, the inspector, the family
 * manager and the category picker against documents built by SharedLibraryTests.Model. Most forms
 * are driven without a message loop: Field reads private control fields and Click invokes private
 * handlers by reflection. A renamed field or handler therefore fails these tests at run time
 * rather than at compile time. Files go to fresh folders from NewFolder, and settings in
 * Properties.Settings.Default are set before a form is built. Tests that show a form call
 * Application.DoEvents to process pending window messages before they assert.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Components;
using Mitero.RevitXT.Family;
using Mitero.RevitXT.Family.Controllers;
using Telerik.WinControls.UI;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class FamilyIOTests
    {
        private static UIApplication App(Document doc)
        {
            // Gives forms and controllers a UIApplication whose active UI document is the test
            // document.
            return new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
        }

        private static string NewFolder()
        {
            // A random name under the temp folder gives each test an empty folder of its own;
            // nothing deletes it afterwards.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static T Field<T>(object form, string name)
        {
            // A missing field makes GetField return null and the call throw, and the cast throws
            // if the field holds another type.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Click(object form, string handler)
        {
            // Handlers receive a null sender and EventArgs.Empty, so any handler called this way
            // must not depend on its arguments.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private static RadTreeNode Node(RadTreeNodeCollection nodes, string text)
        {
            // Searches depth first, testing each node before its children, and returns the first
            // match. It returns null when nothing matches, which makes a caller's .Checked throw.
            foreach (RadTreeNode node in nodes)
            {
                if (node.Text == text)
                    return node;
                var found = Node(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void ExportWritesTheCheckedFamilyToAFolderNamedByItsCategory()
        {
            // Type 21 points to family 20 through FamilyId, and only the family node is checked in
            // the tree.
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 20, \"class\": \"Family\", \"category\": \"OST_Doors\", \"name\": \"Door A\" }," +
                "{ \"id\": 21, \"class\": \"FamilySymbol\", \"category\": \"OST_Doors\", \"name\": \"A 80\", \"FamilyId\": 20 }");
            var folder = NewFolder();
            var form = new ExportForm(App(doc));
            Field<ComboBox>(form, "txtPath").Text = folder;
            var tree = Field<TreeViewToolbar2>(form, "treeView").TreeView;
            Node(tree.Nodes, "Door A").Checked = true;

            // The file is expected in a subfolder named after the category, Doors here, and named
            // after the family with an .rfa extension.
            Click(form, "btnOK_Click");

            Assert.True(File.Exists(Path.Combine(folder, "Doors", "Door A.rfa")));
            form.Dispose();
        }

        [Fact]
        public void ExportSchedulesWritesEverySchedulesTableToACsvFile()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 5, \"class\": \"ViewSchedule\", \"category\": \"OST_Views\", \"name\": \"Door Schedule\" }," +
                "{ \"id\": 6, \"class\": \"ViewSchedule\", \"category\": \"OST_Views\", \"name\": \"Wall Schedule\" }");
            var folder = NewFolder();
            // ReadData runs before ExportDirectory is set. Execute then writes one csv per
            // schedule, named after the schedule, whose first line is that name in double quotes.
            var controller = new ExportSchedulesController(App(doc));
            controller.ReadData();
            controller.ExportDirectory = folder;
            controller.Execute();

            Assert.Equal(new[] { "Door Schedule.csv", "Wall Schedule.csv" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal("\"Door Schedule\"", File.ReadAllLines(Path.Combine(folder, "Door Schedule.csv"))[0]);
        }

        [Fact]
        public void ImportLoadsTheCheckedFamilyFileOfTheChosenFolder()
        {
            var doc = SharedLibraryTests.Model("{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }");
            var folder = NewFolder();
            // The .rfa file holds the family as JSON: a title, a family flag and one type, B 90.
            File.WriteAllText(Path.Combine(folder, "Door B.rfa"),
                "{ \"title\": \"Door B\", \"family\": true, \"elements\": [ { \"id\": 1, \"class\": \"FamilySymbol\", \"category\": \"OST_Doors\", \"name\": \"B 90\" } ] }");
            // LastSelectedPath points at the new folder before the form is created, and the test
            // then finds Door B.rfa in the form's tree.
            Mitero.RevitXT.Properties.Settings.Default.LastSelectedPath = folder;
            // The load happens inside btnOK_Click, so the transaction starts before the form is
            // built and is committed after the click.
            using (var t = new Transaction(doc, "import"))
            {
                t.Start();
                var form = new ImportForm(doc, App(doc));
                var tree = Field<TreeViewToolbar2>(form, "treeViewToolbar1").TreeView;
                Node(tree.Nodes, "Door B.rfa").Checked = true;

                Click(form, "btnOK_Click");
                t.Commit();
                form.Dispose();
            }

            var family = new FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.Family)).Single();
            Assert.Equal("Door B", family.Name);
            Assert.Equal(new[] { "B 90" }, ((Autodesk.Revit.DB.Family)family).GetFamilySymbolIds().Select(id => doc.GetElement(id).Name));
        }

        [Fact]
        public void ImportLoadsOnlyTheTypesChosenFromAFamilysTypeCatalog()
        {
            var doc = SharedLibraryTests.Model("{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }");
            var folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "window.rfa"), "{ \"title\": \"window\", \"family\": true, \"elements\": [] }");
            // A type catalog sits beside the family with the same base name and a .txt extension:
            // a header line, then one row per type, W 60 and W 90.
            File.WriteAllText(Path.Combine(folder, "window.txt"), ",Width##length##millimeters\nW 60,600\nW 90,900\n");
            Mitero.RevitXT.Properties.Settings.Default.LastSelectedPath = folder;
            using (var t = new Transaction(doc, "import"))
            using (var timer = new Timer { Interval = 100 })
            {
                t.Start();
                var form = new ImportForm(doc, App(doc));
                Node(Field<TreeViewToolbar2>(form, "treeViewToolbar1").TreeView.Nodes, "window.rfa").Checked = true;
                // The timer starts before the click and acts from within the dialog that the click
                // shows. Once an ImportSymbolForm is open, it stops, so the types are chosen only
                // once.
                timer.Tick += (o, e) =>
                {
                    var dialog = Application.OpenForms.OfType<ImportSymbolForm>().FirstOrDefault();
                    if (dialog == null) return;
                    timer.Stop();
                    var types = dialog.Controls.OfType<CheckedListBox>().Single();
                    // Items read "family : type", so "window : W 90" is the second catalog row.
                    // Only it is checked, and the family is expected to end up with W 90 alone.
                    types.SetItemChecked(types.Items.IndexOf("window : W 90"), true);
                    dialog.Controls.OfType<Button>().Single(b => b.Name == "btnOK").PerformClick();
                };
                timer.Start();
                Click(form, "btnOK_Click");
                t.Commit();
                form.Dispose();
            }

            var family = (Autodesk.Revit.DB.Family)new FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.Family)).Single();
            Assert.Equal(new[] { "W 90" }, family.GetFamilySymbolIds().Select(id => doc.GetElement(id).Name));
        }

        [Fact]
        public void InspectorShowsTheParametersOfTheSelectedElement()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"parameters\": { \"Comments\": \"north\", \"ALL_MODEL_MARK\": \"W1\" } }," +
                "{ \"id\": 11, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"V\", \"parameters\": { \"Comments\": \"south\" } }");
            var uiapp = App(doc);
            // Only wall 10 is selected, so wall 11 and its comment do not appear.
            uiapp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(10) });
            var controller = new InspectorController(uiapp);
            var form = new InspectorForm { Controller = controller };
            form.Show();
            Application.DoEvents();

            // Parameters are expected in the order the element record gives them.
            Assert.Equal(new[] { "Comments=north", "ALL_MODEL_MARK=W1" }, controller.FilteredElements.Select(m => m.ParameterName + "=" + m.Value));
            // The tree holds one node for the selected element, labelled with its name and its id
            // in brackets, with a child node for each parameter.
            var element = form.Controls.OfType<TreeViewToolbar>().Single().TreeView.Nodes.Cast<DevComponents.AdvTree.Node>().Single();
            Assert.Equal("W [10]", element.Text);
            Assert.Equal(new[] { "Comments", "ALL_MODEL_MARK" }, element.Nodes.Cast<DevComponents.AdvTree.Node>().Select(n => n.Text));
            form.Close();
        }

        [Fact]
        public void ManageFamilyChangesATypeParameterEditedInTheGrid()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 20, \"class\": \"Family\", \"category\": \"OST_Doors\", \"name\": \"Door A\" }," +
                "{ \"id\": 21, \"class\": \"FamilySymbol\", \"category\": \"OST_Doors\", \"name\": \"A 80\", \"FamilyId\": 20, \"parameters\": { \"ALL_MODEL_DESCRIPTION\": \"old\" } }");
            // The filter setting holds category numbers, each followed by a semicolon; here it
            // holds only doors, so the tree shows Door A.
            Mitero.RevitXT.Properties.Settings.Default.BuiltInCategoryFilter = (int)BuiltInCategory.OST_Doors + ";";
            using (var t = new Transaction(doc, "manage"))
            {
                t.Start();
                var form = new ManageFamilyForm(doc);
                form.Show();
                Application.DoEvents();
                var grid = Field<SourceGrid.Grid>(form, "grid");
                // The user selects the type in the tree.
                var tree = Field<TreeViewToolbar>(form, "treeObj").TreeView;
                // The type A 80 sits three levels down, under the first root node and its first
                // child. TreeView_SelectionChanged is then called by hand so that the grid is
                // filled for it.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
                Click(form, "TreeView_SelectionChanged");
                // Column 0 holds parameter names and column 1 their values; Single throws unless
                // exactly one row names ALL_MODEL_DESCRIPTION.
                var row = Enumerable.Range(0, grid.RowsCount).Single(r => grid[r, 0] != null && Equals(grid[r, 0].Value, "ALL_MODEL_DESCRIPTION"));
                grid[row, 1].Value = "new";
                // "Duplicate Type" copies the type into its family and the tree shows the copy beside it.
                Click(form, "mnuDuplicate_Click");
                Assert.Equal(new[] { "A 80", "A 80 2" }, tree.Nodes[0].Nodes[0].Nodes.Cast<DevComponents.AdvTree.Node>().Select(n => n.Text));
                t.Commit();
                form.Close();
            }

            // After the commit, the edited value is found on type 21, and the copy A 80 2 belongs
            // to the same family, Door A.
            Assert.Equal("new", doc.GetElement(new ElementId(21)).get_Parameter(BuiltInParameter.ALL_MODEL_DESCRIPTION).AsString());
            Assert.Equal("Door A", doc.All.OfType<FamilySymbol>().Single(s => s.Name == "A 80 2").Family.Name);
        }

        [Fact]
        public void ManageFamilyShowsNoTypesOnceEveryCategoryIsDeselected()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 20, \"class\": \"Family\", \"category\": \"OST_Doors\", \"name\": \"Door A\" }," +
                "{ \"id\": 21, \"class\": \"FamilySymbol\", \"category\": \"OST_Doors\", \"name\": \"A 80\", \"FamilyId\": 20 }");
            Mitero.RevitXT.Properties.Settings.Default.BuiltInCategoryFilter = (int)BuiltInCategory.OST_Doors + ";";
            var form = new ManageFamilyForm(doc);
            form.Show();
            Application.DoEvents();
            var tree = Field<TreeViewToolbar>(form, "treeObj").TreeView;
            Assert.Equal(1, tree.Nodes.Count);

            // The category filter dialog is closed with no category checked; the tree is filled again.
            Mitero.RevitXT.Properties.Settings.Default.BuiltInCategoryFilter = "";
            // FillTreeView is called by reflection with an empty string. An empty filter then
            // yields an empty tree, not one with every category.
            form.GetType().GetMethod("FillTreeView", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { "" });

            Assert.Equal(0, tree.Nodes.Count);
            form.Close();
        }
            [Fact]
        public void CategorySelectionChecksTheFilteredCategoriesAndOkSavesTheCheckedOnes()
        {
            var doc = SharedLibraryTests.Model("{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }");
            // With only doors in the filter, the tree opens with doors alone checked; walls is
            // checked as well further down.
            Mitero.RevitXT.Properties.Settings.Default.BuiltInCategoryFilter = (int)BuiltInCategory.OST_Doors + ";";
            var form = new BuiltInCategorySelectionForm(doc);
            var tree = Field<TreeViewToolbar2>(form, "treeControl").TreeView;
            // Category names are taken from the document rather than written as literals, so the
            // test does not depend on their spelling.
            var doors = Category.GetCategory(doc, BuiltInCategory.OST_Doors).Name;
            var walls = Category.GetCategory(doc, BuiltInCategory.OST_Walls).Name;
            Assert.Equal(new[] { doors }, tree.CheckedNodes.Select(n => n.Text));

            Node(tree.Nodes, walls).Checked = true;
            Click(form, "btnOK_Click");

            // OK writes the checked categories back as numbers followed by semicolons. The split
            // drops the empty entry left by the last semicolon, and both sides are sorted because
            // the order is not checked.
            Assert.Equal(new[] { (int)BuiltInCategory.OST_Doors, (int)BuiltInCategory.OST_Walls }.OrderBy(i => i),
                Mitero.RevitXT.Properties.Settings.Default.BuiltInCategoryFilter.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).OrderBy(i => i));
        }
    }
}
