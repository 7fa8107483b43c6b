/*
 * Checks the view tools on a small in-memory plan model: category visibility toggles, crop region
 * forms for plans, sections and perspective 3D views, sheet pinning, and a tool that makes direct
 * shapes and paints them with analysis results. Open builds the document from JSON, sets the
 * active view and wraps it in a UIApplication. Run puts each change inside a started and committed
 * transaction. Forms are never shown: the tests set their fields and list checks, then call
 * Execute or a private click handler by reflection. Crop boxes are compared with AssertBox after
 * rounding.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Components;
using Mitero.RevitXT.PinSheetsTool.Controllers;
using Mitero.RevitXT.Tools;
using Mitero.RevitXT.View;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    using View = Autodesk.Revit.DB.View;

    public class ViewTogglesTests
    {
        /// <summary>
        /// The plan view's box spans 20 by 10 ft. The wall is 10 ft long, 0.6 ft thick and 10 ft
        /// tall, centred on Y = 0. Tests add elements by appending to this string after a comma.
        /// </summary>
        private const string Plan =
            "{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }," +
            "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"level\": 1, \"bbox\": { \"min\": [0, 0, 0], \"max\": [20, 10, 0] } }," +
            "{ \"id\": 9, \"class\": \"ProjectLocation\", \"name\": \"Internal\" }," +
            "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"level\": 1, \"bbox\": { \"min\": [0, -0.3, 0], \"max\": [10, 0.3, 10] } }";

        /// <summary>
        /// Gives back the document through out and makes the view with id activeView active before
        /// the UIApplication is built.
        /// </summary>
        private static UIApplication Open(string elements, long activeView, out Document doc)
        {
            doc = SharedLibraryTests.Model(elements);
            doc.ActiveView = (View)doc.GetElement(new ElementId(activeView));
            return new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
        }

        /// <summary>
        /// The action runs between Start and Commit; if it throws, Commit is skipped and the
        /// exception reaches the test.
        /// </summary>
        private static void Run(Document doc, Action action)
        {
            using (var t = new Transaction(doc, "test"))
            {
                t.Start();
                action();
                t.Commit();
            }
        }

        /// <summary>
        /// Reads an instance field by name, public or not; with a wrong name GetField returns null
        /// and the call throws a NullReferenceException.
        /// </summary>
        private static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        /// <summary>
        /// Calls a non-public event handler with a null sender and empty arguments, as a button
        /// click would; a public handler would not be found with these flags.
        /// </summary>
        private static void Click(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

        private static Category Cat(Document doc, BuiltInCategory bic) => Category.GetCategory(doc, bic);

        /// <summary>
        /// Each coordinate is rounded to six decimals before the exact array comparison, so
        /// products such as 0.6 * -1.64 cannot fail on floating-point noise.
        /// </summary>
        private static void AssertBox(BoundingBoxXYZ box, double[] min, double[] max)
        {
            Assert.Equal(min, new[] { box.Min.X, box.Min.Y, box.Min.Z }.Select(v => System.Math.Round(v, 6)).ToArray());
            Assert.Equal(max, new[] { box.Max.X, box.Max.Y, box.Max.Z }.Select(v => System.Math.Round(v, 6)).ToArray());
        }

        // Elevation/Floor/Component On-Off and RefPlanesAndDimensions: ToggleBIC shows or hides the categories in the active view.
        [Fact]
        public void ToggleHidesAndShowsTheCategoriesInTheActiveView()
        {
            Open(Plan, 3, out var doc);
            var view = doc.ActiveView;
            var bics = new[] { BuiltInCategory.OST_Floors, BuiltInCategory.OST_GenericModel };

            Run(doc, () => Toggle.SetCategoriesVisible(view, bics, visible: false));
            // Both listed categories are hidden, while walls, which are not in the list, keep
            // their visibility.
            Assert.All(bics, b => Assert.True(view.GetCategoryHidden(Cat(doc, b).Id)));
            Assert.False(view.GetCategoryHidden(Cat(doc, BuiltInCategory.OST_Walls).Id));

            Run(doc, () => Toggle.SetCategoriesVisible(view, bics, visible: true));
            Assert.All(bics, b => Assert.False(view.GetCategoryHidden(Cat(doc, b).Id)));
        }

        [Fact]
        public void CategoryToggleFormShowsTheCheckedCategoriesAndHidesTheOthers()
        {
            var uiapp = Open(Plan, 3, out var doc);
            var view = doc.ActiveView;
            // Walls start out hidden, so the form's first checks can be seen to mirror visibility.
            Run(doc, () => view.SetCategoryHidden(Cat(doc, BuiltInCategory.OST_Walls).Id, true));

            using (var form = new CategoryToggleForm(uiapp, fromGraphicDisplayOpions: true))
            {
                var items = form.lstCategories.Items.Cast<object>().Select(o => o.ToString()).ToList();
                int walls = items.IndexOf("Walls"), floors = items.IndexOf("Floors");
                // The hidden walls come up unchecked and the visible floors come up checked.
                Assert.False(form.lstCategories.GetItemChecked(walls));
                Assert.True(form.lstCategories.GetItemChecked(floors));

                form.lstCategories.SetItemChecked(walls, true);
                form.lstCategories.SetItemChecked(floors, false);
                // Execute runs inside a transaction; the reversed checks should then show walls
                // and hide floors.
                Run(doc, form.Execute);
            }
            Assert.False(view.GetCategoryHidden(Cat(doc, BuiltInCategory.OST_Walls).Id));
            Assert.True(view.GetCategoryHidden(Cat(doc, BuiltInCategory.OST_Floors).Id));
        }

        // Plans take the widened box as it is; sections crop to its outline in the view plane.
        [Fact]
        public void BoundingBoxCropRegionCropsTheViewToTheSelectionPlusTheOffset()
        {
            var section = Plan + ",{ \"id\": 4, \"class\": \"ViewSection\", \"category\": \"OST_Views\", \"name\": \"S\", \"ViewType\": \"Section\"," +
                " \"RightDirection\": [1, 0, 0], \"UpDirection\": [0, 0, 1], \"ViewDirection\": [0, -1, 0], \"bbox\": { \"min\": [0, 0, 0], \"max\": [1, 1, 1] } }";
            // The same selection and offset are run against the plan (3) and the section (4), each
            // in a fresh document.
            foreach (var viewId in new long[] { 3, 4 })
            {
                var uiapp = Open(section, viewId, out var doc);
                uiapp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(10) });
                Run(doc, () =>
                {
                    using (var form = new BoundingBoxCropRegionForm(uiapp))
                    {
                        form.txtOffset.Text = "304.8"; // 1 ft in the model's millimetres
                        Click(form, "btnOK_Click");
                    }
                });
                var view = doc.ActiveView;
                Assert.True(view.CropBoxActive);
                // In the plan, the wall box (0,-0.3,0)-(10,0.3,10) grows by 1 ft each way to
                // (-1,-1.3,-1)-(11,1.3,11). In the section, whose right and up directions are X
                // and Z, the expected box keeps the wider X and Z ranges and flattens Y to 0.
                if (viewId == 3)
                    AssertBox(view.CropBox, new[] { -1, -1.3, -1 }, new[] { 11, 1.3, 11 });
                else
                    AssertBox(view.CropBox, new double[] { -1, 0, -1 }, new double[] { 11, 0, 11 });
            }
        }

        // A section turned off the model axes: its crop box has the view's own transform, the element boxes are in model space.
        [Fact]
        public void BoundingBoxCropRegionCropsARotatedSectionAroundTheSelection()
        {
            var section = Plan + ",{ \"id\": 4, \"class\": \"ViewSection\", \"category\": \"OST_Views\", \"name\": \"S\", \"ViewType\": \"Section\"," +
                " \"RightDirection\": [0.6, -0.8, 0], \"UpDirection\": [0, 0, 1], \"ViewDirection\": [-0.8, -0.6, 0] }";
            var uiapp = Open(section, 4, out var doc);
            var view = doc.ActiveView;
            // The crop box's transform has the view's right, up and view directions as its axes,
            // so the form must map the wall's model-space box into it.
            var t = Transform.Identity;
            t.BasisX = view.RightDirection;
            t.BasisY = view.UpDirection;
            t.BasisZ = view.ViewDirection;
            view.CropBox = new BoundingBoxXYZ { Transform = t, Min = new XYZ(-20, -20, -20), Max = new XYZ(20, 20, 0) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(10) });
            // The points -1.64 and 7.64 ft along RightDirection (0.6, -0.8) have model X of -0.984
            // and 4.584 and model Y of 1.312 and -6.112. The smaller and larger of each pair give
            // the box asserted below, and Z runs from -1 to 11 along the up direction.
            Run(doc, () =>
            {
                using (var form = new BoundingBoxCropRegionForm(uiapp))
                {
                    form.txtOffset.Text = "304.8";
                    Click(form, "btnOK_Click");
                }
            });
            // The wall's box plus 1 ft spans -1.64 to 7.64 ft along the view's right direction and -1 to 11 ft up.
            AssertBox(doc.ActiveView.CropBox, new[] { -0.984, -6.112, -1 }, new[] { 4.584, 1.312, 11 });
        }

        [Fact]
        public void DefineCropRegion2DSetsTheCropSizeAroundItsCentre()
        {
            var uiapp = Open(Plan, 3, out var doc);
            Run(doc, () =>
            {
                using (var form = new DefineCropRegion2DForm(uiapp))
                {
                    // 3048 mm and 1524 mm are 10 ft and 5 ft. Around the view box centre (10, 5)
                    // that gives X from 5 to 15 and Y from 2.5 to 7.5.
                    Field<UnitTextBoxX>(form, "numWidth").Text = "3048";
                    Field<UnitTextBoxX>(form, "numHeight").Text = "1524";
                    form.Execute();
                }
            });
            AssertBox(doc.ActiveView.CropBox, new double[] { 5, 2.5, 0 }, new double[] { 15, 7.5, 0 });
            Assert.True(doc.ActiveView.CropBoxActive);
        }

        [Fact]
        public void DefineCropRegion3DListsThePerspectiveViewsAndSetsTheChosenOnesCropSize()
        {
            var views = Plan +
                ",{ \"id\": 5, \"class\": \"View3D\", \"category\": \"OST_Views\", \"name\": \"Camera\", \"ViewType\": \"ThreeD\", \"IsPerspective\": true, \"bbox\": { \"min\": [0, 0, 0], \"max\": [10, 6, 4] } }" +
                ",{ \"id\": 6, \"class\": \"View3D\", \"category\": \"OST_Views\", \"name\": \"{3D}\", \"ViewType\": \"ThreeD\" }";
            var uiapp = Open(views, 5, out var doc);
            // The command is available while the perspective camera is the active view.
            Assert.True(new DefineCropRegion3DCommand().IsCommandAvailable(uiapp, null));
            Run(doc, () =>
            {
                using (var form = new DefineCropRegion3DForm(doc))
                {
                    // Only the perspective view is listed; the default {3D} view is left out.
                    Assert.Equal(new long[] { 5 }, form._views.Select(v => v.Id.Value));
                    // 1524 mm by 914.4 mm is 5 by 3 ft. Around the camera box centre (5, 3) that
                    // gives X from 2.5 to 7.5 and Y from 1.5 to 4.5, while Z keeps its range of 0
                    // to 4.
                    form.numWidth.Text = "1524";
                    form.numHeight.Text = "914.4";
                    form.Execute();
                }
            });
            var camera = (View)doc.GetElement(new ElementId(5));
            AssertBox(camera.CropBox, new double[] { 2.5, 1.5, 0 }, new double[] { 7.5, 4.5, 4 });

            // The command is offered in perspective 3D views only.
            doc.ActiveView = (View)doc.GetElement(new ElementId(6));
            Assert.False(new DefineCropRegion3DCommand().IsCommandAvailable(uiapp, null));
        }

        [Fact]
        public void PinSheetsPinsTheViewportsAndScheduleInstancesOnSheets()
        {
            var sheets = Plan +
                ",{ \"id\": 40, \"class\": \"ViewSheet\", \"category\": \"OST_Sheets\", \"name\": \"A1\" }" +
                ",{ \"id\": 41, \"class\": \"Viewport\", \"category\": \"OST_Viewports\", \"name\": \"VP\", \"OwnerViewId\": 40, \"ViewId\": 3 }" +
                ",{ \"id\": 42, \"class\": \"ScheduleSheetInstance\", \"category\": \"OST_ScheduleGraphics\", \"name\": \"Schedule\", \"OwnerViewId\": 40 }";
            var uiapp = Open(sheets, 40, out var doc);
            Run(doc, () =>
            {
                // IsPinned set to true asks the controller to pin; Cleanup runs after Execute
                // inside the same transaction.
                var controller = new PinSheetsController(uiapp) { IsPinned = true };
                controller.Execute();
                controller.Cleanup();
            });
            Assert.True(doc.GetElement(new ElementId(41)).Pinned);
            Assert.True(doc.GetElement(new ElementId(42)).Pinned);
            // The wall is not placed on the sheet and stays unpinned.
            Assert.False(doc.GetElement(new ElementId(10)).Pinned);
        }

        // EmptyTool: a direct shape of the selection's category and the painted analysis style and faces in the active view.
        [Fact]
        public void EmptyToolMakesADirectShapeAndPaintsTheSelectionInTheActiveView()
        {
            var uiapp = Open(Plan, 3, out var doc);
            uiapp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(10) });
            Run(doc, () =>
            {
                var controller = new EmptyToolController(uiapp);
                controller.Execute();
                controller.Cleanup();
            });
            // Single fails unless exactly one direct shape was made for the one selected wall.
            var shape = new FilteredElementCollector(doc).OfClass(typeof(DirectShape)).Single();
            Assert.Equal(BuiltInCategory.OST_Walls, shape.Category.BuiltInCategory);
            // The tool gives the active view an analysis display style named Paint Solid.
            var style = doc.GetElement(doc.ActiveView.AnalysisDisplayStyleId);
            Assert.Equal("Paint Solid", style.Name);
            // The wall's box is extruded; each face of its top face's area (top, bottom and the two 0.6 x 10 ends) gets a value.
            var painted = SpatialFieldManager.GetSpatialFieldManager(doc.ActiveView).Primitives.Values.ToList();
            Assert.Equal(4, painted.Count);
            Assert.All(painted, p => Assert.Single(p.Values.Values));
        }

        // EmptyTool on two elements: each gets a direct shape holding its extruded box, and both stay painted.
        [Fact]
        public void EmptyToolGivesEachSelectedElementAShapeAndKeepsThemAllPainted()
        {
            var uiapp = Open(Plan + "," +
                "{ \"id\": 11, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"level\": 1, \"bbox\": { \"min\": [0, 4.7, 0], \"max\": [10, 5.3, 10] } }", 3, out var doc);
            uiapp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(10), new ElementId(11) });
            Run(doc, () =>
            {
                var controller = new EmptyToolController(uiapp);
                controller.Execute();
                controller.Cleanup();
            });
            var shapes = new FilteredElementCollector(doc).OfClass(typeof(DirectShape)).ToList();
            Assert.Equal(2, shapes.Count);
            // Each shape's geometry holds exactly one Solid: its own extruded box.
            Assert.All(shapes, s => Assert.IsType<Solid>(Assert.Single(s.get_Geometry(new Options()))));
            // Each wall adds the four painted primitives seen in the single-wall test, so two
            // walls give 8.
            Assert.Equal(8, SpatialFieldManager.GetSpatialFieldManager(doc.ActiveView).Primitives.Count);
        }
    }
}
