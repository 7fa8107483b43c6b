/*
 * Exercises several commands, forms and controllers against an in-memory model built by
 * SharedLibraryTests.Model from JSON element lists. The tests then check the resulting selection,
 * the created elements or the saved files. Each test builds its own document, sets an active view
 * where the code needs one, and wraps it in a UIApplication through App. Selected reads the
 * selection back as sorted id values, so the assertions do not depend on selection order. The
 * modeless filter form is found through the open-forms list and is closed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Loader;
using Mitero.RevitXT.Structure;
using Mitero.RevitXT.WPF;
using Mitero.RevitXT.WPF.ModelessFilter;
using Mitero.RevitXT.WPF.TagQa.Controllers;
using Telerik.WinControls.UI;
using Xunit;
using View = Autodesk.Revit.DB.View;
using Application = System.Windows.Forms.Application;

namespace Mitero.RevitXT.Tests
{
    using View = Autodesk.Revit.DB.View;
    public class Tools007Tests
    {
        /// <summary>
        /// Every test in this class gets its UIApplication here, with a new UIDocument over the
        /// test document as the active one, so code that reads ActiveUIDocument and its Selection
        /// works on that model.
        /// </summary>
        private static UIApplication App(Document doc)
        {
            return new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
        }

        /// <summary>
        /// Returns the raw selected id values sorted ascending, so the tests can compare them with
        /// fixed arrays such as {10, 12} whatever order the code selected them in.
        /// </summary>
        private static long[] Selected(UIApplication uiapp)
        {
            return uiapp.ActiveUIDocument.Selection.GetElementIds().Select(id => id.Value).OrderBy(v => v).ToArray();
        }

        [Fact]
        public void BendingDetailDrawsTheLinesAndArcsOfTheBarAsModelCurvesIn3D()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 3, \"class\": \"View3D\", \"category\": \"OST_Views\", \"name\": \"{3D}\" }," +
                "{ \"id\": 140379, \"class\": \"Rebar\", \"category\": \"OST_Rebar\", \"name\": \"Bar 1\" }");
            doc.ActiveView = (View)doc.GetElement(new ElementId(3));
            // The bar becomes a line from 0 to 5 on X, an arc from (5,0) to (6,1) through
            // (5.7,0.3), and a line up to (6,6); Arc.Create takes both ends first and a point on
            // the arc last.
            doc.GetElement(new ElementId(140379)).Geometry = new GeometryElement(new GeometryObject[]
            {
                Line.CreateBound(new XYZ(0, 0, 0), new XYZ(5, 0, 0)),
                Arc.Create(new XYZ(5, 0, 0), new XYZ(6, 1, 0), new XYZ(5.7, 0.3, 0)),
                Line.CreateBound(new XYZ(6, 1, 0), new XYZ(6, 6, 0))
            });

            Assert.Equal(Result.Succeeded, BendingDetailCommand.Draw(new ExternalCommandData(App(doc))));

            // Cast<ModelCurve> throws if any CurveElement is another kind, so this also checks
            // that Draw created model curves.
            var curves = new FilteredElementCollector(doc).OfClass(typeof(CurveElement)).Cast<ModelCurve>().Select(c => ((LocationCurve)c.Location).Curve).ToList();
            // Three pieces give three curves: the two lines stay lines and the bend stays an arc.
            Assert.Equal(3, curves.Count);
            Assert.Equal(2, curves.OfType<Line>().Count());
            Assert.Single(curves.OfType<Arc>());
        }

        [Fact]
        public void InPlaceFamilyCollectsTheIdsOfTheElementsAddedAfterItRuns()
        {
            var doc = SharedLibraryTests.Model("{ \"id\": 3, \"class\": \"View3D\", \"category\": \"OST_Views\", \"name\": \"{3D}\" }");
            doc.ActiveView = (View)doc.GetElement(new ElementId(3));
            var command = new InPlaceFamilyCommand();
            var message = string.Empty;
            // Execute runs before the line is added, so the later assertion shows the command
            // still tracks additions after it has returned.
            Assert.Equal(Result.Succeeded, command.Execute(new ExternalCommandData(App(doc)), ref message, new ElementSet()));

            ModelCurve curve;
            using (var t = new Transaction(doc, "add"))
            {
                t.Start();
                curve = Mitero.RevitXT.Library.Geometry.CreateModelLine(doc, Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 0, 0)));
                t.Commit();
            }

            // The tracked ids are read by reflection from the private instance field
            // _added_element_ids; the cast fails if that field is not a List<ElementId>.
            var added = (List<ElementId>)typeof(InPlaceFamilyCommand).GetField("_added_element_ids", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(command);
            Assert.Contains(curve.Id, added);
        }

        [Fact]
        public void UpgradeFamiliesSavesEachFamilyOfTheSourceFolderIntoTheDestinationAndCopiesTheOtherFiles()
        {
            // A hyphen-free GUID makes the folder name unique, so runs never see each other's
            // files.
            var root = Path.Combine(Path.GetTempPath(), "upgrade-" + Guid.NewGuid().ToString("N"));
            var src = Directory.CreateDirectory(Path.Combine(root, "src")).FullName;
            var dst = Directory.CreateDirectory(Path.Combine(root, "dst")).FullName;
            // The .rfa holds the JSON form that the test model reads as a family document with one
            // door type, so its text can be checked after the save.
            File.WriteAllText(Path.Combine(src, "Door.rfa"),
                "{ \"title\": \"Door\", \"family\": true, \"elements\": [ { \"id\": 1, \"class\": \"FamilySymbol\", \"category\": \"OST_Doors\", \"name\": \"D90\" } ] }");
            // A non-family file, which the upgrade should copy rather than convert.
            File.WriteAllText(Path.Combine(src, "Door.txt"), "notes");
            var doc = SharedLibraryTests.Model("{ \"id\": 3, \"class\": \"View3D\", \"category\": \"OST_Views\", \"name\": \"{3D}\" }");

            var upgrade = new Mitero.RevitXT.UpgradeFamilies.UpgradeFamilies(App(doc), src, dst, false, false, true);
            try { upgrade.Execute(); }
            catch (System.ComponentModel.Win32Exception) { } // the destination folder is opened at the end; no program here opens it

            // The code joins the destination and the file name with a backslash (Windows paths).
            var saved = dst + "\\Door.rfa";
            // Only the .rfa is counted as converted; the .txt file is copied but not counted.
            Assert.Equal(1, upgrade.NumberConverted);
            Assert.True(File.Exists(saved));
            Assert.Contains("D90", File.ReadAllText(saved));
            Assert.True(File.Exists(dst + "\\Door.txt"));
            // The family is loaded into the host document once, under its file title.
            Assert.Single(new FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.Family)).Where(f => f.Name == "Door"));
            Directory.Delete(root, true);
        }

        [Fact]
        public void ModelessFilterSelectsTheCheckedElementsWhenRevitGoesIdle()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }," +
                "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"level\": 1 }," +
                "{ \"id\": 2, \"class\": \"WallType\", \"category\": \"OST_Walls\", \"name\": \"W\" }," +
                "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"type\": 2, \"level\": 1, \"location\": { \"start\": [0,0,0], \"end\": [10,0,0] } }," +
                "{ \"id\": 11, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"type\": 2, \"level\": 1, \"location\": { \"start\": [0,5,0], \"end\": [10,5,0] } }");
            doc.ActiveView = (View)doc.GetElement(new ElementId(3));
            var uiapp = App(doc);

            var startup = new Startup();
            // ShowFilterForm opens the form and returns at once; Single fails if no such form or
            // more than one is open, which is why the finally block closes it.
            startup.ShowFilterForm(uiapp);
            var form = Application.OpenForms.OfType<ModelessForm>().Single();
            try
            {
                var tree = (Mitero.Library.Components.TreeViewToolbar2)form.Controls["groupBox1"].Controls["tree"];
                // Takes the first leaf at any depth whose SelectionFilterData holds a wall.
                var leaf = Leaves(tree.TreeView.Nodes).First(n => n.Value is Mitero.RevitXT.Geometry.SelectionFilterData data && data.Elements.Any(e => e is Wall));
                leaf.Checked = true;
                // Checking the node alone selects nothing yet.
                Assert.Empty(Selected(uiapp));

                // The selection is applied only when the idle event is raised.
                uiapp.RaiseIdling();

                Assert.Equal(((Mitero.RevitXT.Geometry.SelectionFilterData)leaf.Value).Elements.Select(e => e.Id.Value).OrderBy(v => v), Selected(uiapp));
                // The chosen leaf holds exactly one of the two walls, so the selection has a
                // single id.
                Assert.Contains(Selected(uiapp).Single(), new long[] { 10, 11 });
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// Yields each node that has no children, depth first and in tree order; for a leaf, the
        /// recursive call gets an empty collection and yields nothing.
        /// </summary>
        private static IEnumerable<RadTreeNode> Leaves(RadTreeNodeCollection nodes)
        {
            foreach (RadTreeNode node in nodes)
            {
                if (node.Nodes.Count == 0) yield return node;
                foreach (var leaf in Leaves(node.Nodes)) yield return leaf;
            }
        }

        [Fact]
        public void TagQaQcSelectsTheElementsOfTheCategoryThatHaveNoTagOrElseTheTaggedOnes()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }," +
                "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"level\": 1 }," +
                "{ \"id\": 2, \"class\": \"WallType\", \"category\": \"OST_Walls\", \"name\": \"W\" }," +
                "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"type\": 2, \"level\": 1, \"location\": { \"start\": [0,0,0], \"end\": [10,0,0] } }," +
                "{ \"id\": 11, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"type\": 2, \"level\": 1, \"location\": { \"start\": [0,5,0], \"end\": [10,5,0] } }," +
                "{ \"id\": 12, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"type\": 2, \"level\": 1, \"location\": { \"start\": [0,9,0], \"end\": [10,9,0] } }," +
                "{ \"id\": 40, \"class\": \"IndependentTag\", \"category\": \"OST_WallTags\", \"name\": \"Wall Tag\", \"OwnerViewId\": 3 }," +
                "{ \"id\": 41, \"class\": \"IndependentTag\", \"category\": \"OST_WallTags\", \"name\": \"Wall Tag\", \"OwnerViewId\": 3 }");
            doc.ActiveView = (View)doc.GetElement(new ElementId(3));
            // Tag 40 tags wall 11; tag 41 tags nothing.
            ((IndependentTag)doc.GetElement(new ElementId(40))).TaggedId = new ElementId(11);
            var uiapp = App(doc);

            // One controller is reused; each Execute must replace the selection for the current
            // Action, since every assertion expects an exact set.
            var controller = new TagQaQcController(uiapp);
            controller.SelectedCategory = doc.GetElement(new ElementId(10)).Category;
            controller.Action = TagQaQcActionE.SelectWOTags;
            controller.Execute();
            // Walls 10 and 12 have no tag pointing at them.
            Assert.Equal(new long[] { 10, 12 }, Selected(uiapp));

            controller.Action = TagQaQcActionE.SelectWTagsAndTags;
            controller.Execute();
            // Wall 11 together with its tag 40.
            Assert.Equal(new long[] { 11, 40 }, Selected(uiapp));

            controller.Action = TagQaQcActionE.SelectWOHost;
            controller.Execute();
            // Tag 41 tags nothing, so it is the only tag without a host.
            Assert.Equal(new long[] { 41 }, Selected(uiapp));
        }

        [Fact]
        public void AboutFormShowsThePartnerWithItsLogo()
        {
            using (var form = new AboutForm(PartnersE.TSS))
            {
                Assert.Contains("TSS", form.Text);
                Assert.Equal("TSS", form.Controls["label"].Text);
                // A logo image must be loaded for the partner, not only its name.
                Assert.NotNull(((PictureBox)form.Controls["picture"]).Image);
            }
        }
    }
}
