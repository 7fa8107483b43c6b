using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.WPF.ActivateView.Controllers;
using Mitero.RevitXT.WPF.CopyLegend.Controllers;
using Mitero.RevitXT.WPF.QTO.Controllers;
using Mitero.RevitXT.WPF.QrCodeTool.Controllers;
using Mitero.RevitXT.WPF.Tools.TextMasker;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    using View = Autodesk.Revit.DB.View;

    public class Tools006Tests
    {
        static UIApplication App(Document doc, params long[] selected)
        {
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(selected.Select(id => new ElementId(id)).ToList());
            return uiapp;
        }

        [Theory]
        [InlineData("Mitero.RevitXT.WPF.QTO.QtoCommand")]
        [InlineData("Mitero.RevitXT.WPF.Tools.TextMasker.TextMaskerCommand")]
        [InlineData("Mitero.RevitXT.WPF.ActivateView.ActivateViewCommand")]
        [InlineData("Mitero.RevitXT.WPF.QrCodeTool.QrCodeCommand")]
        [InlineData("Mitero.RevitXT.WPF.CopyLegend.CopyLegendCommand")]
        public void TheCommandStartedThroughTheHostAnswersTheLicenceRefusal(string command)
        {
            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".json");
            System.IO.File.WriteAllText(file, "{ \"title\": \"T\", \"elements\": [] }");
            var output = new System.IO.StringWriter();
            var console = System.Console.Out;
            System.Console.SetOut(output);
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
            foreach (var id in new[] { 10, 11 })
                doc.GetElement(new ElementId(id)).AddParameter(new InternalDefinition("Structural Material", SpecTypeId.Reference.Material), new ElementId(5));

            var controller = new QtoController(App(doc, 10, 11, 12));
            controller.ReadData();

            Assert.Equal(2, controller.ModelElements.Count);
            var concrete = controller.ModelElements.Single(m => m.Name == "Concrete");
            Assert.Equal(9.29 + 18.58, concrete.Area, 2);
            Assert.Equal(1.42 + 2.83, concrete.Volume, 2);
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
            typeof(TextMaskerCommand).GetField("_uiApp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(command, App(doc));

            command.MaskTextAll();

            var text = (TextNote)doc.GetElement(new ElementId(20));
            var mask = new FilteredElementCollector(doc).OfClass(typeof(FilledRegion)).Cast<FilledRegion>().Single();
            Assert.True(mask.IsMasking);
            Assert.Equal(0, text.LeaderCount);
            Assert.Equal(new ElementId(-2000064), mask.LineStyleId);
            Assert.True(mask.get_BoundingBox(null).Min.IsAlmostEqualTo(new XYZ(4, 4.5, 0), 1e-9) && mask.get_BoundingBox(null).Max.IsAlmostEqualTo(new XYZ(6, 5.5, 0), 1e-9));
            var guid = new System.Guid("{0C87A1EE-A980-4EF7-B8EF-1EDE674B0E74}");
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
            Assert.Equal(new[] { "Floor Plan: Level 1", "Section: Site Plan", "Three D: {3D}" }, controller.ModelElements.Select(m => m.Description));
            controller.FilterData("plan");
            Assert.Equal(new long[] { 3, 4 }, controller.FilteredElements.Select(m => m.Id.Value));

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

            Assert.True(new CopyLegendController(App(doc, 32)).IsValid);
            Assert.False(new CopyLegendController(App(doc, 31)).IsValid);
        }
    }
}
