/*
 * Runs the cleanup tools end to end. Each test builds a document from JSON element records with
 * SharedLibraryTests.Model, then drives a controller, a dialog, or both. It then checks which
 * element ids still resolve or what the controller listed. Dialogs are shown modally through Run,
 * whose timer acts on the form once it is visible and answers any message box with Yes. Check and
 * Nodes walk the Telerik tree to tick items by their text. InTransaction wraps a deletion in one
 * committed transaction, and some tests place it around a whole dialog when the deletion happens
 * while the form is open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Components;
using Mitero.RevitXT.Family;
using Mitero.RevitXT.Family.Controllers;
using Mitero.RevitXT.Family.Models;
using Telerik.WinControls.UI;
using Xunit;
using Form = System.Windows.Forms.Form;

namespace Mitero.RevitXT.Tests
{
    using View = Autodesk.Revit.DB.View;

    public class FamilyCleanupTests
    {
        /// <summary>
        /// Wraps the document in a UIApplication whose active UI document is that same document;
        /// controllers and forms all receive their context this way.
        /// </summary>
        private static UIApplication App(Document doc)
        {
            return new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
        }

        /// <summary>
        /// The tests read false as proof that an element was deleted and true as proof that it was
        /// kept.
        /// </summary>
        private static bool Exists(Document doc, long id)
        {
            return doc.GetElement(new ElementId(id)) != null;
        }

        // Shows the dialog; once it is up, act runs on it, and every message box that follows is
        // answered Yes. Returns the dialog's result.
        private static DialogResult Run(Form form, Action<Form> act)
        {
            // acted makes act run at most once, even though the timer keeps ticking every 100 ms
            // for the whole life of the dialog. error carries an exception out of the dialog's
            // message loop so that it can be rethrown once ShowDialog returns.
            var acted = false;
            Exception error = null;
            // A Windows Forms timer ticks on the UI thread inside the modal loop that ShowDialog
            // runs, so its handler can reach the dialog and the open forms directly.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // A message box is recognised only by its form type being named
                    // MessageBoxForm. Each tick answers at most one box and then skips the rest of
                    // the handler, so act never starts while a box is open.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null) { box.DialogResult = DialogResult.Yes; return; }
                    // Waiting for Visible keeps act from touching controls before the dialog is on
                    // screen.
                    if (acted || !form.Visible) return;
                    acted = true;
                    // Run apart from the tick, so that the timer goes on answering the message
                    // boxes that act opens.
                    form.BeginInvoke(new Action(() =>
                    {
                        // A failure in act closes the dialog so that ShowDialog returns instead of
                        // leaving the test stuck on a modal form.
                        try { act(form); }
                        catch (Exception x) { error = x; form.Close(); }
                    }));
                };
                timer.Start();
                var result = form.ShowDialog();
                // The original exception becomes the inner exception, so a failed act surfaces as
                // an InvalidOperationException after the dialog has closed.
                if (error != null) throw new InvalidOperationException("The dialog failed", error);
                return result;
            }
        }

        /// <summary>
        /// The search covers nested containers too. Single throws unless exactly one control has
        /// the name, and the cast throws if that control is not a T.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        // Checks the tree's item nodes whose text is one of the names.
        private static void Check(Form form, params string[] names)
        {
            // Looks only at the form's direct controls and their direct children, so the tree
            // toolbar must sit at most one container deep, and there must be exactly one of it.
            var tree = form.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<TreeViewToolbar2>().Single();
            // Nodes with a null Value are treated as headings and never checked, so a name that
            // matches only a heading does nothing. Every item node with matching text is checked,
            // duplicates included.
            foreach (var node in Nodes(tree.TreeView.Nodes).Where(n => n.Value != null && names.Contains(n.Text)))
                node.Checked = true;
        }

        private static System.Collections.Generic.IEnumerable<RadTreeNode> Nodes(RadTreeNodeCollection nodes)
        {
            // Flattens the tree depth first with each parent before its children: a root R whose
            // child A has a child B yields R, A, B.
            return nodes.Cast<RadTreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        private static void InTransaction(Document doc, Action action)
        {
            using (var t = new Transaction(doc, "cleanup"))
            {
                t.Start();
                // If action throws, Commit is skipped and the transaction is disposed without
                // having been committed.
                action();
                t.Commit();
            }
        }

        [Fact]
        public void AreaCleanupListsTheNotPlacedAreasAndPurgesTheCheckedOne()
        {
            // Area 40 has a location and an area value while 41 and 42 have neither, and only 41
            // and 42 are expected in the list, each described as number then name, such as "2
            // Store".
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 40, \"class\": \"Area\", \"category\": \"OST_Areas\", \"name\": \"Office\", \"location\": [0,0,0], \"Area\": 100.0, \"parameters\": { \"ROOM_NAME\": \"Office\", \"ROOM_NUMBER\": \"1\" } }," +
                "{ \"id\": 41, \"class\": \"Area\", \"category\": \"OST_Areas\", \"name\": \"Store\", \"parameters\": { \"ROOM_NAME\": \"Store\", \"ROOM_NUMBER\": \"2\" } }," +
                "{ \"id\": 42, \"class\": \"Area\", \"category\": \"OST_Areas\", \"name\": \"Hall\", \"parameters\": { \"ROOM_NAME\": \"Hall\", \"ROOM_NUMBER\": \"3\" } }");
            var controller = new RoomCleanupController(App(doc), BuiltInCategory.OST_Areas);
            controller.ReadData();
            Assert.Equal(new[] { "2 Store", "3 Hall" }, controller.ModelElements.Select(m => m.Description).OrderBy(d => d));

            // Only "2 Store" is checked before OK. Execute then runs in its own transaction, so 41
            // goes while the unchecked 42 and the placed 40 stay.
            var result = Run(new CleanupForm { Controller = controller }, f => { Check(f, "2 Store"); Find<Button>(f, "btnOK").PerformClick(); });
            Assert.Equal(DialogResult.OK, result);
            InTransaction(doc, controller.Execute);

            Assert.True(Exists(doc, 40));
            Assert.False(Exists(doc, 41));
            Assert.True(Exists(doc, 42));
        }

        [Fact]
        public void LinePatternCleanupPurgesTheCheckedLinePattern()
        {
            // The fill pattern 52 shares the document with the two line patterns but must be
            // neither listed nor deleted by the line pattern cleanup.
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 50, \"class\": \"LinePatternElement\", \"name\": \"Dash\" }," +
                "{ \"id\": 51, \"class\": \"LinePatternElement\", \"name\": \"Dot\" }," +
                "{ \"id\": 52, \"class\": \"FillPatternElement\", \"name\": \"Hatch\" }");
            var controller = new LineCleanupController(App(doc), CleanupEnum.LinePattern);
            controller.ReadData();
            Assert.Equal(new[] { "Dash", "Dot" }, controller.ModelElements.Select(m => m.Name).OrderBy(n => n));

            // The line pattern controller is handed to the form's LineController property, not to
            // Controller.
            var result = Run(new CleanupForm { LineController = controller }, f => { Check(f, "Dot"); Find<Button>(f, "btnOK").PerformClick(); });
            Assert.Equal(DialogResult.OK, result);
            InTransaction(doc, controller.Execute);

            Assert.True(Exists(doc, 50));
            Assert.False(Exists(doc, 51));
            Assert.True(Exists(doc, 52));
        }

        // Runs the controller as the cleanup dialog does when every listed item is checked.
        private static string[] PurgeAll(Document doc, CleanupEnum kind)
        {
            var controller = new LineCleanupController(App(doc), kind);
            controller.ReadData();
            // FilterData is called with an empty filter before FilteredElements is read, and each
            // item it then holds goes through CheckedToSelected.
            controller.FilterData(string.Empty);
            foreach (var m in controller.FilteredElements)
                controller.CheckedToSelected(m);
            InTransaction(doc, controller.Execute);
            // An item with a Group is reported as group/name, so the secondary option Stairs under
            // its set Entrance becomes "Entrance/Stairs". The list is read after Execute, so it
            // shows what was listed, not what survived.
            return controller.FilteredElements.Select(m => m.Group == null ? m.Name : m.Group + "/" + m.Name).ToArray();
        }

        [Fact]
        public void FillPatternCleanupPurgesTheFillPatterns()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 50, \"class\": \"LinePatternElement\", \"name\": \"Dash\" }," +
                "{ \"id\": 52, \"class\": \"FillPatternElement\", \"name\": \"Hatch\" }");

            // Only the fill pattern is listed and deleted; the line pattern 50 stays.
            Assert.Equal(new[] { "Hatch" }, PurgeAll(doc, CleanupEnum.FillPattern));
            Assert.False(Exists(doc, 52));
            Assert.True(Exists(doc, 50));
        }

        [Fact]
        public void LineStyleCleanupPurgesTheAddedLineStylesOnly()
        {
            // 60 is the base Lines style and 62 belongs to the walls category, so of the three
            // styles only the added line style 61 may be listed and purged.
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 60, \"class\": \"GraphicsStyle\", \"category\": \"OST_Lines\", \"name\": \"Lines\" }," +
                "{ \"id\": 61, \"class\": \"GraphicsStyle\", \"category\": \"OST_Lines\", \"name\": \"Red Lines\" }," +
                "{ \"id\": 62, \"class\": \"GraphicsStyle\", \"category\": \"OST_Walls\", \"name\": \"Wall Hatch\" }");

            Assert.Equal(new[] { "Red Lines" }, PurgeAll(doc, CleanupEnum.LineType));
            Assert.False(Exists(doc, 61));
            Assert.True(Exists(doc, 60));
            Assert.True(Exists(doc, 62));
        }

        [Fact]
        public void DesignOptionsCleanupPurgesTheSecondaryOptionsListedUnderTheirSet()
        {
            // Element 69 is the set that both options name through DESIGN_OPTION_SET_ID and
            // supplies the group "Entrance". The primary option 70 is kept out of the list and
            // survives.
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 69, \"class\": \"Element\", \"name\": \"Entrance\" }," +
                "{ \"id\": 70, \"class\": \"DesignOption\", \"name\": \"Ramp (primary)\", \"IsPrimary\": true, \"parameters\": { \"DESIGN_OPTION_SET_ID\": 69 } }," +
                "{ \"id\": 71, \"class\": \"DesignOption\", \"name\": \"Stairs\", \"parameters\": { \"DESIGN_OPTION_SET_ID\": 69 } }");

            Assert.Equal(new[] { "Entrance/Stairs" }, PurgeAll(doc, CleanupEnum.DesignOptions));
            Assert.False(Exists(doc, 71));
            Assert.True(Exists(doc, 70));
        }

        [Fact]
        public void ObjectStylesCleanupPurgesTheCheckedObjectStyle()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 61, \"class\": \"GraphicsStyle\", \"category\": \"OST_Lines\", \"name\": \"Red Lines\" }," +
                "{ \"id\": 62, \"class\": \"GraphicsStyle\", \"category\": \"OST_Walls\", \"name\": \"Wall Hatch\" }," +
                "{ \"id\": 63, \"class\": \"GraphicsStyle\", \"category\": \"OST_Walls\", \"name\": \"Wall Core\" }");
            var controller = new OStCleanupController(App(doc));

            // The dialog runs inside the transaction because no Execute call follows: the checked
            // style is gone once the dialog has closed with OK.
            InTransaction(doc, () =>
            {
                var result = Run(new OStCleanupForm { Controller = controller }, f => { Check(f, "Wall Hatch"); Find<Button>(f, "btnOK").PerformClick(); });
                Assert.Equal(DialogResult.OK, result);
            });

            // All three styles are listed, the OST_Lines one included, yet only the checked Wall
            // Hatch is deleted.
            Assert.Equal(new[] { "Red Lines", "Wall Core", "Wall Hatch" }, controller.ModelElements.Select(m => m.SubCategoryName).OrderBy(n => n));
            Assert.False(Exists(doc, 62));
            Assert.True(Exists(doc, 61));
            Assert.True(Exists(doc, 63));
        }

        [Fact]
        public void DimensionCleanupSelectsExportsAndSavesTheOverriddenDimensions()
        {
            // 80 carries a value override, 82 a prefix, and 81 neither. View 3 sits on sheet A101
            // through viewport 91 with detail number 1, values that the export rows repeat.
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\" }," +
                "{ \"id\": 90, \"class\": \"ViewSheet\", \"category\": \"OST_Sheets\", \"name\": \"Plans\", \"SheetNumber\": \"A101\" }," +
                "{ \"id\": 91, \"class\": \"Viewport\", \"category\": \"OST_Viewports\", \"name\": \"vp\", \"OwnerViewId\": 90, \"ViewId\": 3, \"parameters\": { \"VIEWPORT_DETAIL_NUMBER\": \"1\" } }," +
                "{ \"id\": 80, \"class\": \"Dimension\", \"category\": \"OST_Dimensions\", \"name\": \"d\", \"OwnerViewId\": 3, \"Value\": 10.0, \"ValueString\": \"3000\", \"ValueOverride\": \"EQ\" }," +
                "{ \"id\": 81, \"class\": \"Dimension\", \"category\": \"OST_Dimensions\", \"name\": \"d\", \"OwnerViewId\": 3, \"Value\": 5.0, \"ValueString\": \"1500\" }," +
                "{ \"id\": 82, \"class\": \"Dimension\", \"category\": \"OST_Dimensions\", \"name\": \"d\", \"OwnerViewId\": 3, \"Value\": 2.0, \"ValueString\": \"600\", \"Prefix\": \"~\" }");
            // Level 1, the view that owns all three dimensions, is made active before the
            // controller is created.
            doc.ActiveView = (View)doc.GetElement(new ElementId(3));
            var uiapp = App(doc);
            var controller = new DimensionCleanupController(uiapp);
            controller.UiModel = new UiDimensionCleanupModel();

            // With chkPrefix ticked, the prefixed 82 is selected along with the overridden 80
            // while the plain 81 is not. Clicking btnSelect alone ends the dialog, with the result
            // OK.
            var result = Run(new DimensionCleanupForm { Controller = controller }, f => { Find<CheckBox>(f, "chkPrefix").Checked = true; Find<Button>(f, "btnSelect").PerformClick(); });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new long[] { 80, 82 }, uiapp.ActiveUIDocument.Selection.GetElementIds().Select(id => id.Value).OrderBy(v => v));
            // The export has a first line followed by one line per selected dimension, three in
            // all. The row of 80 starts with its id and contains, in order, the override, the view
            // name, the sheet number and the detail number.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            controller.ExecuteTxtExport(file);
            var lines = System.IO.File.ReadAllLines(file);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("80,", lines[1]);
            Assert.Contains(",EQ,Level 1,A101,1", lines[1]);

            // The listed dimensions saved as a new selection filter.
            InTransaction(doc, () =>
            {
                // The name is checked first; OK for the unused name "Overrides" lets
                // ExecuteSaveSelectionSet store the same two ids as a selection filter, the only
                // one the document then holds.
                Assert.Equal(DialogResult.OK, controller.CheckFilterName("Overrides", null));
                controller.ExecuteSaveSelectionSet();
            });
            var filter = new FilteredElementCollector(doc).OfClass(typeof(SelectionFilterElement)).Cast<SelectionFilterElement>().Single();
            Assert.Equal("Overrides", filter.Name);
            Assert.Equal(new long[] { 80, 82 }, filter.GetElementIds().Select(id => id.Value).OrderBy(v => v));
        }

        [Fact]
        public void ProjectCleanupDeletesTheViewsThatAreOnNoSheet()
        {
            // Of the three plans, only 5 is placed, through viewport 91 on sheet 90, and 3 is the
            // active view. That leaves 4 as the plan expected to be deleted, while the sheet
            // itself survives.
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"ViewType\": \"FloorPlan\" }," +
                "{ \"id\": 4, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 2\", \"ViewType\": \"FloorPlan\" }," +
                "{ \"id\": 5, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 3\", \"ViewType\": \"FloorPlan\" }," +
                "{ \"id\": 90, \"class\": \"ViewSheet\", \"category\": \"OST_Sheets\", \"name\": \"Plans\", \"SheetNumber\": \"A101\", \"ViewType\": \"DrawingSheet\" }," +
                "{ \"id\": 91, \"class\": \"Viewport\", \"category\": \"OST_Viewports\", \"name\": \"vp\", \"OwnerViewId\": 90, \"ViewId\": 5 }");
            doc.ActiveView = (View)doc.GetElement(new ElementId(3));

            InTransaction(doc, () =>
            {
                // btnUnplaced is clicked before btnOK. The dialog's result is not checked, only
                // which elements survive the committed transaction.
                Run(new ProjectCleanupForm(App(doc)), f => { Find<Button>(f, "btnUnplaced").PerformClick(); Find<Button>(f, "btnOK").PerformClick(); });
            });

            Assert.True(Exists(doc, 3));
            Assert.False(Exists(doc, 4));
            Assert.True(Exists(doc, 5));
            Assert.True(Exists(doc, 90));
        }

        [Fact]
        public void ProjectCleanupKeepsTheChosenConfigurationAndChecksItsViews()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"ViewType\": \"FloorPlan\" }," +
                "{ \"id\": 4, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 2\", \"ViewType\": \"FloorPlan\" }," +
                "{ \"id\": 5, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 3\", \"ViewType\": \"FloorPlan\" }");
            doc.ActiveView = (View)doc.GetElement(new ElementId(3));

            using (var form = new ProjectCleanupForm(App(doc)))
            {
                // The form fills its tree when it is constructed, so Level 2's node and its
                // ViewData already exist here.
                var tree = form.Controls.Find("treeView", true).OfType<TreeViewToolbar2>().Single().TreeView;
                var level2 = Nodes(tree.Nodes).Single(n => n.Text == "Level 2");
                // A saved configuration holding Level 2, in a settings file of its own.
                var pcm = new Mitero.RevitXT.Family.Business.ProjectCleanupModel(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "settings.json"));
                // The entry with an empty name takes index 0, so "Upper" lands at index 1, the
                // index the combo box is set to below.
                pcm.Add(new Mitero.RevitXT.Family.Business.ViewConfigurationData(string.Empty, null));
                pcm.Add(new Mitero.RevitXT.Family.Business.ViewConfigurationData("Upper", new System.Collections.Generic.List<string> { ((Mitero.RevitXT.Library.Data.ViewData)level2.Value).GetFullName() }));
                // The private _pcm field is replaced by reflection, and BindConfigurations is then
                // called so the combo box lists this model's entries.
                typeof(ProjectCleanupForm).GetField("_pcm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, pcm);
                typeof(ProjectCleanupForm).GetMethod("BindConfigurations", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null);

                var configurations = Find<ComboBox>(form, "cmbConfigurations");
                // Choosing index 1 should check exactly the views stored in "Upper", which here is
                // Level 2 alone.
                configurations.SelectedIndex = 1;

                Assert.Equal(1, configurations.SelectedIndex);
                Assert.Equal(new[] { "Level 2" }, Nodes(tree.Nodes).Where(n => n.Value != null && n.Checked).Select(n => n.Text));
            }
        }

        [Fact]
        public void ReMarkNumbersTheMarksOfTheSelectedElementsAnew()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"parameters\": { \"ALL_MODEL_MARK\": \"W7\" } }," +
                "{ \"id\": 11, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"parameters\": { \"ALL_MODEL_MARK\": \"W7\" } }," +
                "{ \"id\": 12, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"parameters\": { \"ALL_MODEL_MARK\": \"W9\" } }");

            // The ids are passed as 12 then 10, yet 10 gets mark 1 and 12 gets mark 2. Wall 11 is
            // left out and keeps W7, although it shares that mark with 10.
            InTransaction(doc, () => ReMarkCommand.ReMark(doc, new[] { new ElementId(12), new ElementId(10) }));

            Assert.Equal(new[] { "1", "W7", "2" }, new[] { 10, 11, 12 }.Select(id => doc.GetElement(new ElementId(id)).get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString()));
        }
    }
}
