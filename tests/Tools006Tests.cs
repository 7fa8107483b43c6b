/*
 * Exercises the add-in's WPF tools on small JSON models built with SharedLibraryTests.Model. Each
 * test creates a tool's controller over a UIApplication whose selection it sets, runs the
 * controller or drives its form, and reads the model back. Forms are shown modally and driven from
 * their Shown event, while Drive also closes message boxes on a timer. Model changes happen inside
 * a transaction the test opens, except where the tool is left to open its own. A theory checks
 * that each listed command, started through the host, reports the licence refusal.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.WPF.ActivateView.Controllers;
using Mitero.RevitXT.WPF.CopyLegend.Controllers;
using Mitero.RevitXT.WPF.QTO.Controllers;
using Mitero.RevitXT.WPF.QrCodeTool.Controllers;
using Mitero.RevitXT.WPF.QrCodeTool.Models;
using Mitero.RevitXT.WPF.Clash.Controllers;
using Mitero.RevitXT.WPF.Clash.Models;
using Mitero.RevitXT.WPF.PathAnalyzerTool;
using Mitero.RevitXT.WPF.PathAnalyzerTool.Controllers;
using Mitero.RevitXT.WPF.R2Smart;
using Mitero.RevitXT.WPF.R2Smart.Controllers;
using Newtonsoft.Json.Linq;
using Mitero.RevitXT.WPF.Tools.TextMasker;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    using View = Autodesk.Revit.DB.View;
    public class Tools006Tests
    {
        /// <summary>
        /// Builds a UIApplication whose active document is doc and whose selection holds exactly
        /// the given ids; with no ids the selection is empty.
        /// </summary>
        static UIApplication App(Document doc, params long[] selected)
        {
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(selected.Select(id => new ElementId(id)).ToList());
            return uiapp;
        }

        /// <summary>
        /// Each command runs against an empty model; only the licence message is checked, not the
        /// return code.
        /// </summary>
        [Theory]
        [InlineData("Mitero.RevitXT.WPF.QTO.QtoCommand")]
        [InlineData("Mitero.RevitXT.WPF.Tools.TextMasker.TextMaskerCommand")]
        [InlineData("Mitero.RevitXT.WPF.ActivateView.ActivateViewCommand")]
        [InlineData("Mitero.RevitXT.WPF.QrCodeTool.QrCodeCommand")]
        [InlineData("Mitero.RevitXT.WPF.CopyLegend.CopyLegendCommand")]
        [InlineData("Mitero.RevitXT.WPF.R2Smart.R2SmartCommand")]
        [InlineData("Mitero.RevitXT.WPF.PathAnalyzerTool.PathAnalyzerCommand")]
        public void TheCommandStartedThroughTheHostAnswersTheLicenceRefusal(string command)
        {
            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".json");
            System.IO.File.WriteAllText(file, "{ \"title\": \"T\", \"elements\": [] }");
            var output = new System.IO.StringWriter();
            var console = System.Console.Out;
            System.Console.SetOut(output);
            // Console output is captured and restored in finally, so a throwing Main cannot leave
            // it redirected for later tests.
            try { RevitHost.Program.Main(new[] { "--model", file, "--run", command }); }
            finally { System.Console.SetOut(console); }
            Assert.Contains("Message: No license for Mitero Toolkit for Revit. Please contact your dealer.", output.ToString());
        }

        [Fact]
        public void QtoSumsTheSelectedWallsQuantitiesPerMaterialInMetres()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 5, \"class\": \"Material\", \"category\": \"OST_Materials\", \"name\": \"Concrete\" }," +
                "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W1\", \"parameters\": { \"HOST_AREA_COMPUTED\": { \"value\": 100.0, \"spec\": \"Area\" }, \"HOST_VOLUME_COMPUTED\": { \"value\": 50.0, \"spec\": \"Volume\" } } }," +
                "{ \"id\": 11, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W2\", \"parameters\": { \"HOST_AREA_COMPUTED\": { \"value\": 200.0, \"spec\": \"Area\" }, \"HOST_VOLUME_COMPUTED\": { \"value\": 100.0, \"spec\": \"Volume\" } } }," +
                "{ \"id\": 12, \"class\": \"FamilyInstance\", \"category\": \"OST_GenericModel\", \"name\": \"Box\" }");
            // The two walls get a material reference parameter pointing at Concrete 5; the box
            // gets none, so it cannot be grouped by material.
            foreach (var id in new[] { 10, 11 })
                doc.GetElement(new ElementId(id)).AddParameter(new InternalDefinition("Structural Material", SpecTypeId.Reference.Material), new ElementId(5));

            var controller = new QtoController(App(doc, 10, 11, 12));
            // ReadData builds one entry for Concrete, summed over both walls, plus an entry for
            // the box, which has no material.
            controller.ReadData();

            Assert.Equal(2, controller.ModelElements.Count);
            var concrete = controller.ModelElements.Single(m => m.Name == "Concrete");
            // Areas are summed and turned from square feet into square metres: 100 ft² is 9.29 m²
            // and 200 ft² is 18.58 m², 27.87 in all.
            Assert.Equal(9.29 + 18.58, concrete.Area, 2);
            // Volumes are converted the same way from cubic feet: 50 ft³ is 1.42 m³ and 100 ft³ is
            // 2.83 m³, 4.25 in all.
            Assert.Equal(1.42 + 2.83, concrete.Volume, 2);
            // The element without material is named by its category, its name and its id in
            // brackets.
            Assert.Equal("Generic Model: Box [12]", controller.ModelElements.Single(m => m.MaterialId == null).Name);
        }
    
        [Fact]
        public void TextMaskerPutsALinkedMaskingRegionUnderEachTextOfThePlan()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": -2000064, \"class\": \"GraphicsStyle\", \"category\": \"OST_Lines\", \"name\": \"<Invisible lines>\" }," +
                "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"ViewType\": \"FloorPlan\", \"bbox\": { \"min\": [-100,-100,0], \"max\": [100,100,0] } }," +
                "{ \"id\": 20, \"class\": \"TextNote\", \"category\": \"OST_TextNotes\", \"name\": \"T\", \"OwnerViewId\": 3, \"LeaderCount\": 1, \"location\": [5,5,0], \"bbox\": { \"min\": [4,4.5,0], \"max\": [6,5.5,0] } }");
            doc.ActiveView = (View)doc.GetElement(new ElementId(3));
            var command = new TextMaskerCommand();
            // MaskTextAll is called directly here, so the private _uiApp field it reads is filled
            // by reflection first.
            typeof(TextMaskerCommand).GetField("_uiApp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(command, App(doc));

            command.MaskTextAll();

            var text = (TextNote)doc.GetElement(new ElementId(20));
            var mask = new FilteredElementCollector(doc).OfClass(typeof(FilledRegion)).Cast<FilledRegion>().Single();
            // The single new filled region masks, the text has lost its leader, and the region's
            // line style is the model's element -2000064, named <Invisible lines> in the data.
            Assert.True(mask.IsMasking);
            Assert.Equal(0, text.LeaderCount);
            Assert.Equal(new ElementId(-2000064), mask.LineStyleId);
            // The mask covers exactly the text's bounding box, from (4, 4.5) to (6, 5.5).
            Assert.True(mask.get_BoundingBox(null).Min.IsAlmostEqualTo(new XYZ(4, 4.5, 0), 1e-9) && mask.get_BoundingBox(null).Max.IsAlmostEqualTo(new XYZ(6, 5.5, 0), 1e-9));
            var guid = new System.Guid("{0C87A1EE-A980-4EF7-B8EF-1EDE674B0E74}");
            // Text and mask each store the same "text id|mask id" pair under this schema guid and
            // field, so either element leads to its partner.
            Assert.Equal(text.UniqueId + "|" + mask.UniqueId, ExtensibleStorageUtils.GetDataFromElement(guid, "TextMasker", mask));
            Assert.Equal(text.UniqueId + "|" + mask.UniqueId, ExtensibleStorageUtils.GetDataFromElement(guid, "TextMasker", text));
        }
    
        [Fact]
        public void ActivateViewListsTheViewsByTypeFiltersThemAndActivatesTheChosenOne()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"ViewType\": \"FloorPlan\" }," +
                "{ \"id\": 4, \"class\": \"ViewSection\", \"category\": \"OST_Views\", \"name\": \"Site Plan\", \"ViewType\": \"Section\" }," +
                "{ \"id\": 5, \"class\": \"ViewSchedule\", \"category\": \"OST_Views\", \"name\": \"Doors\", \"ViewType\": \"Schedule\" }," +
                "{ \"id\": 6, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"<Hidden>\", \"ViewType\": \"FloorPlan\" }," +
                "{ \"id\": 7, \"class\": \"View3D\", \"category\": \"OST_Views\", \"name\": \"{3D}\", \"ViewType\": \"ThreeD\" }");
            doc.ActiveView = (View)doc.GetElement(new ElementId(3));

            var controller = new ActivateViewController(App(doc));
            // Views are listed as their type split into words, then their name, so ThreeD becomes
            // "Three D". The schedule and the view named <Hidden> are left out.
            Assert.Equal(new[] { "Floor Plan: Level 1", "Section: Site Plan", "Three D: {3D}" }, controller.ModelElements.Select(m => m.Description));
            controller.FilterData("plan");
            // The filter ignores case: "plan" matches "Floor Plan: Level 1" and "Section: Site
            // Plan" but not "Three D: {3D}".
            Assert.Equal(new long[] { 3, 4 }, controller.FilteredElements.Select(m => m.Id.Value));

            // Index 1 of the filtered list is the section view 4, which Execute makes active.
            controller.SelectedView = controller.FilteredElements[1].ViewObj;
            controller.Execute();
            Assert.Equal(4, doc.ActiveView.Id.Value);
        }
    
        [Fact]
        public void QrCodeTakesTheSelectedSheetsOnly()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 30, \"class\": \"ViewSheet\", \"category\": \"OST_Sheets\", \"name\": \"Plan\", \"SheetNumber\": \"A101\" }," +
                "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\" }");

            // Of the selected wall and sheet only the sheet becomes an entry; a selection without
            // sheets leaves the controller not initialized.
            Assert.Equal(new long[] { 30 }, new QrCodeController(App(doc, 10, 30)).ModelElements.Select(m => m.RvtElement.Id.Value));
            Assert.False(new QrCodeController(App(doc, 10)).IsInitialized);
        }
    
        [Fact]
        public void CopyLegendIsValidForALegendSelectedOnASheetOnly()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 30, \"class\": \"ViewSheet\", \"category\": \"OST_Sheets\", \"name\": \"Plan\" }," +
                "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"ViewType\": \"FloorPlan\" }," +
                "{ \"id\": 4, \"class\": \"View\", \"category\": \"OST_Views\", \"name\": \"Key\", \"ViewType\": \"Legend\" }," +
                "{ \"id\": 31, \"class\": \"Viewport\", \"category\": \"OST_Viewports\", \"name\": \"Level 1\", \"OwnerViewId\": 30, \"ViewId\": 3 }," +
                "{ \"id\": 32, \"class\": \"Viewport\", \"category\": \"OST_Viewports\", \"name\": \"Key\", \"OwnerViewId\": 30, \"ViewId\": 4 }");

            // Valid only when the selected viewport shows a legend: 32 shows legend view 4, while
            // 31 shows the floor plan 3.
            Assert.True(new CopyLegendController(App(doc, 32)).IsValid);
            Assert.False(new CopyLegendController(App(doc, 31)).IsValid);
        }
    

        [Fact]
        public void QrCodePlacesAQrImageOnEachSelectedSheetAtTheTemplateOffset()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 30, \"class\": \"ViewSheet\", \"category\": \"OST_Sheets\", \"name\": \"Plan\", \"SheetNumber\": \"A101\" }," +
                "{ \"id\": 31, \"class\": \"ViewSheet\", \"category\": \"OST_Sheets\", \"name\": \"Roof\", \"SheetNumber\": \"A102\" }");
            var controller = new QrCodeController(App(doc, 30));
            // The template's offsets give the image position on each selected sheet; sheet 31 is
            // not selected and must get no image.
            controller.UiModel.Templates.Add(new QrCodeTemplate { Name = "Corner", OffsetX = 1.5, OffsetY = 0.25 });

            // Execute creates elements, so it runs inside a transaction the test opens and
            // commits.
            using (var t = new Transaction(doc, "QR")) { t.Start(); controller.Execute(); t.Commit(); }

            var image = new FilteredElementCollector(doc).OfClass(typeof(ImageInstance)).Cast<ImageInstance>().Single();
            Assert.Equal(30, image.OwnerViewId.Value);
            Assert.True(((LocationPoint)image.Location).Point.IsAlmostEqualTo(new XYZ(1.5, 0.25, 0), 1e-9));
            // The image type's path leads to the file written for the code, and its first four
            // bytes are checked.
            var png = System.IO.File.ReadAllBytes(((ImageType)doc.GetElement(image.GetTypeId())).Path);
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, png.Take(4));
        }

        [Fact]
        public void CopyLegendPlacesTheLegendOnTheCheckedSheetsAtTheSamePointAndType()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 30, \"class\": \"ViewSheet\", \"category\": \"OST_Sheets\", \"name\": \"Plan\", \"SheetNumber\": \"A101\" }," +
                "{ \"id\": 40, \"class\": \"ViewSheet\", \"category\": \"OST_Sheets\", \"name\": \"Roof\", \"SheetNumber\": \"A103\" }," +
                "{ \"id\": 41, \"class\": \"ViewSheet\", \"category\": \"OST_Sheets\", \"name\": \"Site\", \"SheetNumber\": \"A102\" }," +
                "{ \"id\": 4, \"class\": \"View\", \"category\": \"OST_Views\", \"name\": \"Key\", \"ViewType\": \"Legend\" }," +
                "{ \"id\": 5, \"class\": \"ElementType\", \"category\": \"OST_Viewports\", \"name\": \"No Title\" }," +
                "{ \"id\": 32, \"class\": \"Viewport\", \"category\": \"OST_Viewports\", \"name\": \"Key\", \"type\": 5, \"OwnerViewId\": 30, \"ViewId\": 4, \"bbox\": { \"min\": [1,1,0], \"max\": [3,2,0] } }");
            var controller = new CopyLegendController(App(doc, 32));
            // The target list leaves out the legend's own sheet 30 and follows sheet numbers, A102
            // before A103. So sheet 41 comes before 40, though its id is larger and its name Site
            // sorts after Roof.
            Assert.Equal(new long[] { 41, 40 }, controller.Sheets.Select(s => s.Id.Value));

            using (var form = new WPF.CopyLegend.CopyLegendForm { Controller = controller })
            {
                form.Shown += (o, e) =>
                {
                    var list = form.Controls.OfType<System.Windows.Forms.CheckedListBox>().Single();
                    // Checking item 1 picks sheet 40. OK then runs the copy while ShowDialog is
                    // still inside the transaction.
                    list.SetItemChecked(1, true);
                    form.Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Name == "btnOK").PerformClick();
                };
                using (var t = new Transaction(doc, "Copy")) { t.Start(); form.ShowDialog(); t.Commit(); }
            }

            var copy = new FilteredElementCollector(doc).OfClass(typeof(Viewport)).Cast<Viewport>().Single(v => v.Id.Value != 32);
            Assert.Equal(40, copy.SheetId.Value);
            Assert.Equal(4, copy.ViewId.Value);
            Assert.Equal(5, copy.GetTypeId().Value);
            // The copy keeps the original's viewport type and centre: the source box from (1,1) to
            // (3,2) has its centre at (2, 1.5).
            Assert.True(copy.GetBoxCenter().IsAlmostEqualTo(new XYZ(2, 1.5, 0), 1e-9));
        }

        [Fact]
        public void ClashRequestsPlaceMarkersOfTheStatusTypeAtTheClashPointsAndDeleteThemAgain()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 50, \"class\": \"Family\", \"category\": \"OST_GenericModel\", \"name\": \"Orb\" }," +
                "{ \"id\": 51, \"class\": \"FamilySymbol\", \"category\": \"OST_GenericModel\", \"name\": \"Orb New\", \"FamilyId\": 50 }," +
                "{ \"id\": 52, \"class\": \"FamilySymbol\", \"category\": \"OST_GenericModel\", \"name\": \"Orb Resolved\", \"FamilyId\": 50 }");
            var uiapp = App(doc);
            var clashes = new System.Collections.Generic.List<ClashModel>
            {
                new ClashModel { ClashPoint = new XYZ(1, 2, 3), ClashName = "Clash1", Status = "Resolved" },
                new ClashModel { ClashPoint = new XYZ(4, 5, 6), ClashName = "Clash2", Status = "Active" }
            };
            // The markers in this model can only come from family Orb 50 and its two types, 51 and
            // 52.
            var ui = new UiClashModel { SelectedOrb = "Orb.rfa" };
            System.Collections.Generic.List<ElementId> notFound;

            // Each clash gets one marker at its point, typed by status: Resolved takes "Orb
            // Resolved" and Active takes "Orb New".
            RequestHandler.Execute(uiapp, RequestId.CreateClashMarkers, null, clashes, null, null, ui, out notFound);

            var markers = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToList();
            // Markers come back in clash order, so the first is the resolved clash at (1, 2, 3).
            Assert.Equal(new[] { "Orb Resolved", "Orb New" }, markers.Select(m => m.Symbol.Name));
            Assert.True(((LocationPoint)markers[0].Location).Point.IsAlmostEqualTo(new XYZ(1, 2, 3), 1e-9));

            // The delete request takes no clash list and must remove every marker placed before.
            RequestHandler.Execute(uiapp, RequestId.DeleteClashMarkers, null, null, null, null, ui, out notFound);
            Assert.Empty(new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)));
        }
    

        // Shows the form; once shown, runs the action, answers the message boxes and closes it.
        static void Drive(System.Windows.Forms.Form form, System.Action action)
        {
            // Every 100 ms the timer closes any open form whose type name contains MessageBox, so
            // a box raised by the action cannot block the modal loop.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (o, e) =>
                {
                    foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                        box.Close();
                };
                timer.Start();
                // The action runs only once the form is shown, and closing the form there ends
                // ShowDialog so the test can go on.
                form.Shown += (o, e) => { action(); form.Close(); };
                form.ShowDialog();
            }
        }

        [Fact]
        public void R2SmartPushesAScheduleToTheLocalSmartsheetAndPullsAnEditedCellBackIntoTheModel()
        {
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // The tool exchanges sheets through JSON files in this fresh folder, so this test sees
            // only the file its own push writes.
            System.Environment.SetEnvironmentVariable("SMARTSHEET_LOCAL_FOLDER", folder);
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"ViewType\": \"FloorPlan\" }," +
                "{ \"id\": 5, \"class\": \"ViewSchedule\", \"category\": \"OST_Views\", \"name\": \"Walls\", \"ViewType\": \"Schedule\", \"ScheduleCategory\": \"OST_Walls\", \"Fields\": [\"ALL_MODEL_MARK\", \"ALL_MODEL_INSTANCE_COMMENTS\"] }," +
                "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"parameters\": { \"ALL_MODEL_MARK\": \"W1\", \"ALL_MODEL_INSTANCE_COMMENTS\": \"north\" } }," +
                "{ \"id\": 11, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"parameters\": { \"ALL_MODEL_MARK\": \"W2\", \"ALL_MODEL_INSTANCE_COMMENTS\": \"east\" } }");
            doc.ActiveView = (View)doc.GetElement(new ElementId(3));

            // Each run uses a new controller and form inside its own transaction, enters the key,
            // and clicks the named button the given number of times.
            R2SmartController Run(string button, int clicks = 1)
            {
                var controller = new R2SmartController(App(doc));
                using (var t = new Transaction(doc, "R2S"))
                using (var form = new R2SmartForm { Controller = controller })
                {
                    t.Start();
                    Drive(form, () =>
                    {
                        form.Controls.OfType<System.Windows.Forms.TextBox>().Single().Text = "local-key";
                        for (var i = 0; i < clicks; i++)
                            form.Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Name == button).PerformClick();
                    });
                    t.Commit();
                }
                return controller;
            }

            Run("btnPush");
            // The push must leave exactly one sheet file in the folder.
            var file = System.IO.Directory.GetFiles(folder, "*.json").Single();
            var sheet = JObject.Parse(System.IO.File.ReadAllText(file));
            Assert.Equal("Walls", (string)sheet["Name"]);
            // Finds a column id by its title, since cells refer to columns only by id.
            long Column(string title) => (long)sheet["Columns"].Single(c => (string)c["Title"] == title)["Id"];
            // The row of wall 10 is found by its Element ID cell.
            var row = sheet["Rows"].Single(r => r["Cells"].Any(c => (long)c["ColumnId"] == Column("Element ID") && (string)c["Value"] == "10"));
            Assert.Equal("north", (string)row["Cells"].Single(c => (long)c["ColumnId"] == Column("ALL_MODEL_INSTANCE_COMMENTS"))["Value"]);
            Assert.Equal(2, sheet["Rows"].Count());

            // Wall 10's comment is edited to south and its row is marked updatable; wall 11's row
            // gets no such mark.
            row["Cells"].Single(c => (long)c["ColumnId"] == Column("ALL_MODEL_INSTANCE_COMMENTS"))["Value"] = "south";
            ((JArray)row["Cells"]).Add(new JObject { ["ColumnId"] = Column("Updatable"), ["Value"] = true });
            System.IO.File.WriteAllText(file, sheet.ToString());

            Run("btnPull");
            // Wall 10 takes the edited comment, while wall 11 and wall 10's unedited mark keep
            // their values.
            Assert.Equal("south", doc.GetElement(new ElementId(10)).get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).AsString());
            Assert.Equal("east", doc.GetElement(new ElementId(11)).get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).AsString());
            Assert.Equal("W1", doc.GetElement(new ElementId(10)).get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString());

            // pulling twice in one dialog keeps one element per sheet row
            Assert.Equal(2, Run("btnPull", 2).Data.SmartElements.Count);
        }
    

        [Fact]
        public void PathAnalyzerDrawsARedPathOfTravelBetweenEachTwoIncludedRoomsOfTheTemplate()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\", \"Elevation\": 0.0 }," +
                "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"level\": 1, \"ViewType\": \"FloorPlan\" }," +
                "{ \"id\": 20, \"class\": \"Room\", \"category\": \"OST_Rooms\", \"name\": \"Office\", \"Number\": \"1\", \"level\": 1, \"location\": [0,0,0] }," +
                "{ \"id\": 21, \"class\": \"Room\", \"category\": \"OST_Rooms\", \"name\": \"Hall\", \"Number\": \"2\", \"level\": 1, \"location\": [30,0,0] }," +
                "{ \"id\": 22, \"class\": \"Room\", \"category\": \"OST_Rooms\", \"name\": \"Stair\", \"Number\": \"3\", \"level\": 1, \"location\": [30,40,0] }," +
                "{ \"id\": 23, \"class\": \"Room\", \"category\": \"OST_Rooms\", \"name\": \"Store\", \"Number\": \"4\", \"level\": 1, \"location\": [90,40,0] }");
            var view = (View)doc.GetElement(new ElementId(3));
            doc.ActiveView = view;
            var controller = new PathAnalyzerController(App(doc));
            Assert.True(controller.IsValid);
            // Rooms are added in the order 20, 21, 23, 22, so row 2 below is room 23.
            foreach (var id in new[] { 20, 21, 23, 22 })
                controller.AddPath((Autodesk.Revit.DB.Architecture.Room)doc.GetElement(new ElementId(id)));
            // Excluding row 2 leaves rooms 20, 21 and 22 included, in that order.
            controller.GetPaths()[2].Include = false;

            using (var form = new PathAnalyzerForm { Controller = controller })
                Drive(form, () =>
                {
                    // the user selects a row: the buttons follow the rows (Mono's grid raises no RowStateChanged)
                    form.SetControls(1);
                    // The create button runs with no transaction opened by the test.
                    form.Controls.Find("btnCreatePath", true).OfType<System.Windows.Forms.Button>().Single().PerformClick();
                });

            // Paths join consecutive included rooms: room 20 at (0,0) to room 21 at (30,0), then
            // room 21 to room 22 at (30,40). The excluded store at (90,40) gets none.
            var paths = new FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.Analysis.PathOfTravel)).ToList();
            Assert.Equal(2, paths.Count);
            var first = ((LocationCurve)paths[0].Location).Curve;
            Assert.True(first.GetEndPoint(0).IsAlmostEqualTo(new XYZ(0, 0, 0)) && first.GetEndPoint(1).IsAlmostEqualTo(new XYZ(30, 0, 0)));
            var second = ((LocationCurve)paths[1].Location).Curve;
            Assert.True(second.GetEndPoint(0).IsAlmostEqualTo(new XYZ(30, 0, 0)) && second.GetEndPoint(1).IsAlmostEqualTo(new XYZ(30, 40, 0)));
            // The second path runs straight from (30,0) to (30,40), so its length is 40.
            Assert.Equal(40.0, paths[1].get_Parameter(BuiltInParameter.CURVE_ELEM_LENGTH).AsDouble(), 6);
            // Paths get a red projection line override in the plan view.
            Assert.Equal(255, view.GetElementOverrides(paths[0].Id).ProjectionLineColor.Red);
            // The paths exist after the run, so the tool committed its own transaction, and none
            // is left open.
            Assert.False(doc.IsModifiable);
        }
    

        [Fact]
        public void PathAnalyzerAndR2SmartRefuseTheViewsTheyCannotWorkIn()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 4, \"class\": \"ViewSection\", \"category\": \"OST_Views\", \"name\": \"South\", \"ViewType\": \"Section\" }," +
                "{ \"id\": 5, \"class\": \"ViewSchedule\", \"category\": \"OST_Views\", \"name\": \"Walls\", \"ViewType\": \"Schedule\" }");
            doc.ActiveView = (View)doc.GetElement(new ElementId(4));
            var paths = new PathAnalyzerController(App(doc));
            Assert.False(paths.IsValid);
            // A section view is refused with a logged message.
            Assert.StartsWith("Cannot operate in current view", paths.Logs[0].Message);
            // R2Smart accepts the section view; only the schedule below counts as wrong.
            Assert.False(new R2SmartController(App(doc)).IsWrongView());

            doc.ActiveView = (View)doc.GetElement(new ElementId(5));
            var r2s = new R2SmartController(App(doc));
            Assert.True(r2s.IsWrongView());
            // In a schedule view R2Smart logs exactly one message.
            Assert.Equal("Tool can not be run from schedule view", r2s.Logs.Single().Message);
        }
    }
}
