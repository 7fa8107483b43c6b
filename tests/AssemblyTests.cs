/*
 * Drives the assembly, assembly-view and sheet duplication tools through their controllers and
 * forms on models built from the Elements and Sheet JSON lists, then checks the assemblies, views,
 * sheets and viewports they leave. Tests that open one of these forms first empty the stored
 * setting named after it, so nothing saved earlier changes the choices. Most tools are called in
 * the dialog's order inside one transaction: read data or controls, set choices, run the OK
 * handler, Execute. The second assembly create dialog is instead shown modally and answered by a
 * timer. Assembly commits its own transaction, so it is called before a test opens its own.
 */
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.View;
using Mitero.RevitXT.View.AssemblyAdd.Controllers;
using Mitero.RevitXT.View.Controllers;
using Mitero.RevitXT.View.Models;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    using View = Autodesk.Revit.DB.View;

    public class AssemblyTests
    {
        // Plan 3, the default 3D view, a title block family with its type (3 x 2 ft) and two generic models; 40 has no category.
        private const string Elements =
            "{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }," +
            "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"level\": 1 }," +
            "{ \"id\": 4, \"class\": \"View3D\", \"category\": \"OST_Views\", \"name\": \"{3D}\", \"ViewType\": \"ThreeD\" }," +
            "{ \"id\": 20, \"class\": \"Family\", \"category\": \"OST_TitleBlocks\", \"name\": \"A3\" }," +
            "{ \"id\": 21, \"class\": \"FamilySymbol\", \"category\": \"OST_TitleBlocks\", \"name\": \"A3 Landscape\", \"FamilyId\": 20, \"bbox\": { \"min\": [0,0,0], \"max\": [3,2,0] } }," +
            "{ \"id\": 30, \"class\": \"FamilyInstance\", \"category\": \"OST_GenericModel\", \"name\": \"Box\", \"location\": [1,1,0]," +
            "  \"bbox\": { \"min\": [0,0,0], \"max\": [2,2,2] }, \"parameters\": { \"Mark\": \"B-1\" } }," +
            "{ \"id\": 31, \"class\": \"FamilyInstance\", \"category\": \"OST_Furniture\", \"name\": \"Chair\", \"location\": [1,1,0]," +
            "  \"bbox\": { \"min\": [0.5,0.5,0.5], \"max\": [1,1,1] } }," +
            "{ \"id\": 32, \"class\": \"FamilyInstance\", \"category\": \"OST_GenericModel\", \"name\": \"Box\", \"location\": [10,0,0]," +
            "  \"bbox\": { \"min\": [9,-1,0], \"max\": [11,1,2] } }," +
            "{ \"id\": 40, \"class\": \"FamilyInstance\", \"name\": \"No category\", \"location\": [20,0,0] }";

        // Sheet A101 with the plan in a viewport, a title block and a schedule on it.
        private const string Sheet =
            "{ \"id\": 5, \"class\": \"ViewSheet\", \"category\": \"OST_Sheets\", \"name\": \"Plans\", \"SheetNumber\": \"A101\" }," +
            "{ \"id\": 6, \"class\": \"Viewport\", \"category\": \"OST_Viewports\", \"name\": \"Level 1\", \"OwnerViewId\": 5, \"ViewId\": 3," +
            "  \"bbox\": { \"min\": [0.5,0.5,0], \"max\": [1.5,1.5,0] } }," +
            "{ \"id\": 7, \"class\": \"FamilyInstance\", \"category\": \"OST_TitleBlocks\", \"name\": \"A3 Landscape\", \"type\": 21, \"OwnerViewId\": 5," +
            "  \"location\": [0,0,0], \"parameters\": { \"SHEET_NUMBER\": \"A101\" } }," +
            "{ \"id\": 8, \"class\": \"ViewSchedule\", \"category\": \"OST_Views\", \"name\": \"Doors\", \"ViewType\": \"Schedule\" }," +
            "{ \"id\": 9, \"class\": \"ScheduleSheetInstance\", \"category\": \"OST_ScheduleGraphics\", \"name\": \"Doors\", \"OwnerViewId\": 5, \"ScheduleId\": 8," +
            "  \"bbox\": { \"min\": [2,1,0], \"max\": [2.8,1.8,0] } }";

        /// <summary>
        /// Gives a UIApplication whose active document is doc and whose selection holds exactly the
        /// given ids; with no ids the selection is empty.
        /// </summary>
        private static UIApplication App(Document doc, params long[] selected)
        {
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(selected.Select(id => new ElementId(id)).ToList());
            return uiapp;
        }

        /// <summary>
        /// A plain cast, so a missing id gives null and an element of another type throws
        /// InvalidCastException.
        /// </summary>
        private static T Element<T>(Document doc, long id) where T : Element
        {
            return (T)doc.GetElement(new ElementId(id));
        }

        // An assembly of box 30 made in the model, as the assembly create tools leave it.
        private static AssemblyInstance Assembly(Document doc)
        {
            using (var t = new Transaction(doc, "assembly"))
            {
                t.Start();
                // The naming category, generic model, matches box 30's category.
                var asm = AssemblyInstance.Create(doc, new[] { new ElementId(30) }, new ElementId(BuiltInCategory.OST_GenericModel));
                t.Commit();
                return asm;
            }
        }

        [Fact]
        public void AssemblyCreateMakesAnAssemblyOfEachSelectedElementAndLogsTheOnesWithoutCategory()
        {
            var doc = SharedLibraryTests.Model(Elements);
            // Box 40 has no category, so of the three selected elements only 30 and 32 can become
            // assemblies; AddHostedElements is off, so nothing besides the selection is added.
            var controller = new AssemblyCreateController(App(doc, 30, 32, 40)) { AddHostedElements = false };
            using (var t = new Transaction(doc, "create"))
            {
                t.Start();
                // One CreateAssembly call for each model element, all committed together.
                foreach (var model in controller.ModelElements) controller.CreateAssembly(model);
                t.Commit();
            }

            var assemblies = doc.All.OfType<AssemblyInstance>().ToList();
            Assert.Equal(new long[] { 30, 32 }, assemblies.SelectMany(a => a.GetMemberIds()).Select(id => id.Value).OrderBy(v => v));
            // The assembly of box 32 takes the box's location (10, 0, 0) as its origin.
            Assert.True(new XYZ(10, 0, 0).IsAlmostEqualTo(assemblies.Single(a => a.GetMemberIds().Contains(new ElementId(32))).GetTransform().Origin));
            // Only the element without a category is logged.
            Assert.Equal(40, Assert.Single(controller.Logs).FailingElementId.Value);
        }

        [Fact]
        public void AssemblyCreate2TakesTheCheckedCategoriesInsideTheBoundingBoxAndNamesTheAssemblyFromTheParameter()
        {
            Properties.Settings.Default.UiAssemblyCreateModel2 = string.Empty;
            var doc = SharedLibraryTests.Model(Elements);
            var controller = new AssemblyCreateController2(App(doc, 30, 40));
            // ShowDialog blocks the test, but a Windows Forms timer still ticks on the same
            // thread's message loop. The tick finds the open form, stops the timer so the tick
            // does not run again, fills in the choices and clicks OK. The finally clause closes
            // the form even when a control lookup throws, so ShowDialog returns and the assertion
            // fails rather than the test hanging.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<AssemblyCreateForm2>().FirstOrDefault();
                    if (form == null) return;
                    timer.Stop();
                    try
                    {
                        ((CheckBox)form.Controls.Find("chkIncludeBoundingBox", true)[0]).Checked = true;
                        var list = (CheckedListBox)form.Controls.Find("lstIncludeCategories", true)[0];
                        // The furniture category is checked by its display name. Chair 31's box,
                        // 0.5 to 1 on each axis, lies inside box 30's box, 0 to 2, so the chair
                        // falls within the bounding box.
                        list.SetItemChecked(list.Items.IndexOf(Category.GetCategory(doc, BuiltInCategory.OST_Furniture).Name), true);
                        // Box 30's Mark is "B-1", the name the assertion below expects.
                        form.Controls.Find("txtFromParameter", true)[0].Text = "Mark";
                        ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
                    }
                    finally
                    {
                        form.Close();
                    }
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, new AssemblyCreateForm2 { Controller = controller }.ShowDialog());
            }
            // Each model element gets its own create transaction followed by a rename transaction.
            foreach (var model in controller.ModelElements)
            {
                using (var t = new Library.MyTransaction(doc))
                {
                    t.Start("create");
                    controller.CreateAssembly(controller, model);
                    t.Commit();
                }
                using (var t = new Library.MyTransaction(doc))
                {
                    t.Start("rename");
                    controller.RenameAssembly();
                    t.Commit();
                }
            }

            var asm = Assert.Single(doc.All.OfType<AssemblyInstance>());
            // The assembly holds selected box 30 plus chair 31, which sits inside the box and
            // whose category was checked. Box 32 was not selected, and 40 has no category and is
            // logged instead.
            Assert.Equal(new long[] { 30, 31 }, asm.GetMemberIds().Select(id => id.Value).OrderBy(v => v));
            Assert.Equal("B-1", asm.AssemblyTypeName);
            Assert.Equal("Can not read category: 40", Assert.Single(controller.Logs).Message);
        }

        [Fact]
        public void AssemblyViewCreatePutsASheetWithTheDefinitionsViewsForTheCheckedAssembly()
        {
            Properties.Settings.Default.UiAssemblyViewCreateModel = string.Empty;
            var doc = SharedLibraryTests.Model(Elements);
            doc.ActiveView = Element<View>(doc, 3);
            // The assembly is made before the test's transaction, because Assembly commits one of
            // its own.
            var asm = Assembly(doc);
            using (var t = new Transaction(doc, "views"))
            {
                t.Start();
                var form = new AssemblyViewCreateForm(App(doc));
                // The assembly made above is the only one, so it is at index 0.
                form.lstAssemblies.SetItemChecked(0, true);
                form.CreateViews();
                t.Commit();
            }

            var sheet = Assert.Single(doc.All.OfType<ViewSheet>());
            Assert.Equal(asm.Id, sheet.AssociatedAssemblyInstanceId);
            var views = doc.All.OfType<View>().Where(v => v.AssociatedAssemblyInstanceId == asm.Id && !(v is ViewSheet)).ToList();
            // This form names the front view "Facade 1"; the second form below names it "Front".
            Assert.Equal(new[] { "3D", "Back", "Facade 1", "Left", "Right", "Top" }, views.Select(v => v.Name).OrderBy(n => n));
            Assert.Single(views.OfType<View3D>());
            var viewports = doc.All.OfType<Viewport>().Where(v => v.SheetId == sheet.Id).ToList();
            Assert.Equal(views.Select(v => v.Id).OrderBy(id => id.Value), viewports.Select(v => v.ViewId).OrderBy(id => id.Value));
            // "Facade 1" is centred 0.5 ft right of and 0.35 ft below the title block's top left corner.
            var front = viewports.Single(v => doc.GetElement(v.ViewId).Name == "Facade 1");
            // The 3 x 2 ft title block's top left corner is (0, 2), so the expected centre is
            // (0.5, 1.65, 0).
            Assert.True(front.GetBoxCenter().IsAlmostEqualTo(new XYZ(0.5, 2 - 0.35, 0)));
        }

        [Fact]
        public void AssemblyViewCreate2PutsASheetWithTheDefaultDefinitionsViewsForTheCheckedAssembly()
        {
            Properties.Settings.Default.UiAssemblyViewCreateModel2 = string.Empty;
            // The tag setting is emptied too, so no stored value from either setting carries into
            // this test.
            Properties.Settings.Default.UiTagModel = string.Empty;
            var doc = SharedLibraryTests.Model(Elements);
            doc.ActiveView = Element<View>(doc, 3);
            var asm = Assembly(doc);
            var uiapp = App(doc);
            using (var t = new Transaction(doc, "views"))
            {
                t.Start();
                var form = new AssemblyViewCreateForm2(uiapp) { Controller = new AssemblyViewCreateController2(uiapp) };
                form.ReadControls();
                form.lstAssemblies.SetItemChecked(0, true);
                form.CreateViews();
                t.Commit();
            }

            var sheet = Assert.Single(doc.All.OfType<ViewSheet>());
            Assert.Equal(asm.Id, sheet.AssociatedAssemblyInstanceId);
            var views = doc.All.OfType<View>().Where(v => v.AssociatedAssemblyInstanceId == asm.Id && !(v is ViewSheet)).ToList();
            Assert.Equal(new[] { "3D", "Back", "Front", "Left", "Right", "Top" }, views.Select(v => v.Name).OrderBy(n => n));
            // Six viewports for six views, one viewport per view.
            Assert.Equal(6, doc.All.OfType<Viewport>().Count(v => v.SheetId == sheet.Id));
        }

        // The name of the schedule on the copied sheet, checked to stand by its top left corner where the source's (9) does.
        private static string CopiedSchedule(Document doc, ViewSheet sheet)
        {
            // Source schedule 9 spans x 2 to 2.8 and y 1 to 1.8, so its top left corner is (2,
            // 1.8); the copy's bounding box Max is compared with that point.
            var schedule = Assert.Single(doc.All.OfType<ScheduleSheetInstance>(), s => s.OwnerViewId == sheet.Id);
            Assert.True(schedule.get_BoundingBox(sheet).Max.IsAlmostEqualTo(new XYZ(2, 1.8, 0)));
            return doc.GetElement(schedule.ScheduleId).Name;
        }

        [Fact]
        public void DuplicateSheetCopiesTheActiveSheetWithItsTitleBlockAndViews()
        {
            Properties.Settings.Default.UIDuplicateSheetModel = string.Empty;
            var doc = SharedLibraryTests.Model(Elements + "," + Sheet);
            doc.ActiveView = Element<View>(doc, 5);
            var controller = new DuplicateSheetController(App(doc));
            using (var t = new Transaction(doc, "duplicate"))
            {
                t.Start();
                // The source viewport is turned clockwise (an integer parameter, 1).
                Element<Viewport>(doc, 6).get_Parameter(BuiltInParameter.VIEWPORT_ROTATION_ON_SHEET).Set(1);
                // ReadData comes before the form, and Execute after the OK handler, inside one
                // transaction.
                controller.ReadData();
                var form = new DuplicateSheetForm { Controller = controller };
                form.chkDuplicateViewports.Checked = true;
                // The click handler is called directly with null sender and arguments.
                form.btnOK_Click(null, null);
                controller.Execute();
                t.Commit();
            }

            var sheet = controller.NewSheet;
            // A new sheet is made; it is not the source sheet 5.
            Assert.NotEqual(5, sheet.Id.Value);
            Assert.Equal("A3 Landscape", Assert.Single(doc.All.OfType<FamilyInstance>(), f => f.OwnerViewId == sheet.Id).Name);
            var viewport = Assert.Single(doc.All.OfType<Viewport>(), v => v.SheetId == sheet.Id);
            // The placed view is a duplicate of plan 3 named "Level 1 Copy 1", not the original
            // plan.
            Assert.Equal("Level 1 Copy 1", doc.GetElement(viewport.ViewId).Name);
            Assert.Equal(1, viewport.get_Parameter(BuiltInParameter.VIEWPORT_ROTATION_ON_SHEET).AsInteger());
            // Placed by its top left corner where the source viewport's is.
            Assert.True(viewport.GetBoxCenter().IsAlmostEqualTo(new XYZ(0.5, 1.5, 0)));
            // The schedule is copied and placed the same way.
            Assert.Equal("Doors Copy 1", CopiedSchedule(doc, sheet));
        }

        [Fact]
        public void DuplicateSheet2NumbersTheCopyAndRenamesItsViews()
        {
            var doc = SharedLibraryTests.Model(Elements + "," + Sheet);
            var controller = DuplicateSheet2(doc, form =>
            {
                form.txtViewNamePrefix.Text = "New ";
                form.chkDuplicateSchedules.Checked = true;
            });
            // Renaming is expected because a view name prefix was entered.
            Assert.True(controller.ShouldRename());
            using (var t = new Transaction(doc, "rename"))
            {
                t.Start();
                controller.RenameViewports();
                t.Commit();
            }

            var sheet = controller.NewSheet;
            // The copy takes the next sheet number, A101 to A102, and keeps the source's name.
            Assert.Equal("A102", sheet.SheetNumber);
            Assert.Equal("Plans", sheet.Name);
            var viewport = Assert.Single(doc.All.OfType<Viewport>(), v => v.SheetId == sheet.Id);
            // The "New " prefix goes on both the duplicated plan and the copied schedule.
            Assert.Equal("New Level 1", doc.GetElement(viewport.ViewId).Name);
            Assert.Equal("New Doors", CopiedSchedule(doc, sheet));
        }

        // Duplicates the active sheet through DuplicateSheetForm2 with the choices that choose makes.
        private static DuplicateSheetController2 DuplicateSheet2(Document doc, System.Action<DuplicateSheetForm2> choose)
        {
            // Empties the saved setting and makes sheet 5 active before the controller is built.
            // choose runs between ReadControls and the OK handler, so its values are what OK reads
            // from the form.
            Properties.Settings.Default.UIDuplicateSheetModel2 = string.Empty;
            doc.ActiveView = Element<View>(doc, 5);
            var controller = new DuplicateSheetController2(App(doc));
            using (var t = new Transaction(doc, "duplicate"))
            {
                t.Start();
                controller.ReadData();
                var form = new DuplicateSheetForm2 { Controller = controller };
                form.ReadControls();
                choose(form);
                form.btnOK_Click(null, null);
                controller.Execute();
                t.Commit();
            }
            return controller;
        }

        [Fact]
        public void DuplicateSheet2LeavesTheScheduleOffTheCopyWhenSchedulesAreNotDuplicated()
        {
            var doc = SharedLibraryTests.Model(Elements + "," + Sheet);
            var controller = DuplicateSheet2(doc, form => form.chkDuplicateSchedules.Checked = false);

            var sheet = controller.NewSheet;
            // The viewport is still copied, but no schedule instance is placed on the new sheet.
            Assert.Single(doc.All.OfType<Viewport>(), v => v.SheetId == sheet.Id);
            Assert.DoesNotContain(doc.All.OfType<ScheduleSheetInstance>(), s => s.OwnerViewId == sheet.Id);
            // There is still only one ViewSchedule, so the schedule view was not duplicated
            // either.
            Assert.Single(doc.All.OfType<ViewSchedule>());
        }

        [Fact]
        public void AssemblyAddTemplateRunsItsControllerWithoutChangingTheModel()
        {
            var doc = SharedLibraryTests.Model(Elements);
            // The element count before the template runs; the last assertion checks that it is
            // unchanged.
            int count = doc.All.Count();
            using (var t = new Transaction(doc, "template"))
            {
                t.Start();
                var controller = new NewController(App(doc, 30));
                controller.Execute();
                controller.Cleanup();
                // Execute and Cleanup leave the transaction in a state that commits.
                Assert.Equal(TransactionStatus.Committed, t.Commit());
                // Selecting box 30 still yields no model elements for this controller.
                Assert.Empty(controller.ModelElements);
            }
            Assert.Equal(count, doc.All.Count());
        }
    }
}
