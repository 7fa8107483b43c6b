using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXTW.WPF.SelectBySystemTool.Controllers;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class SelectBySystemTests
    {
        [Fact]
        public void APickedPipeSelectsEveryElementOfItsPipingSystem()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 30, \"class\": \"PipingSystem\", \"name\": \"Hot water\" }," +
                "{ \"id\": 31, \"class\": \"PipingSystem\", \"name\": \"Cold water\" }," +
                "{ \"id\": 40, \"class\": \"Pipe\", \"category\": \"OST_PipeCurves\", \"name\": \"P1\", \"SystemId\": 30, \"parameters\": { \"RBS_PIPING_SYSTEM_NUMBER_PARAM\": { \"value\": 30, \"spec\": \"Reference.Material\" } } }," +
                "{ \"id\": 41, \"class\": \"Pipe\", \"category\": \"OST_PipeCurves\", \"name\": \"P2\", \"SystemId\": 30, \"parameters\": { \"RBS_PIPING_SYSTEM_NUMBER_PARAM\": { \"value\": 30, \"spec\": \"Reference.Material\" } } }," +
                "{ \"id\": 42, \"class\": \"Pipe\", \"category\": \"OST_PipeCurves\", \"name\": \"P3\", \"SystemId\": 31, \"parameters\": { \"RBS_PIPING_SYSTEM_NUMBER_PARAM\": { \"value\": 31, \"spec\": \"Reference.Material\" } } }");
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(40) });

            new SelectBySystemController(uiapp).Execute();

            Assert.Equal(new long[] { 40, 41 }, uiapp.ActiveUIDocument.Selection.GetElementIds().Select(id => id.Value).OrderBy(v => v));
        }

        [Fact]
        public void APickedDuctSelectsEveryElementOfItsSystemType()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 30, \"class\": \"MechanicalSystem\", \"name\": \"Supply Air\" }," +
                "{ \"id\": 31, \"class\": \"MechanicalSystem\", \"name\": \"Return Air\" }," +
                "{ \"id\": 50, \"class\": \"Duct\", \"category\": \"OST_DuctCurves\", \"name\": \"D1\", \"SystemId\": 30, \"parameters\": { \"RBS_DUCT_SYSTEM_TYPE_PARAM\": { \"value\": 30, \"spec\": \"Reference.Material\" }, \"RBS_DUCT_SYSTEM_ABBREVIATION_PARAM\": \"SA\" } }," +
                "{ \"id\": 51, \"class\": \"Duct\", \"category\": \"OST_DuctCurves\", \"name\": \"D2\", \"SystemId\": 30, \"parameters\": { \"RBS_DUCT_SYSTEM_TYPE_PARAM\": { \"value\": 30, \"spec\": \"Reference.Material\" }, \"RBS_DUCT_SYSTEM_ABBREVIATION_PARAM\": \"SA\" } }," +
                "{ \"id\": 52, \"class\": \"Duct\", \"category\": \"OST_DuctCurves\", \"name\": \"D3\", \"SystemId\": 31, \"parameters\": { \"RBS_DUCT_SYSTEM_TYPE_PARAM\": { \"value\": 31, \"spec\": \"Reference.Material\" }, \"RBS_DUCT_SYSTEM_ABBREVIATION_PARAM\": \"RA\" } }");
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(50) });

            new SelectBySystemController(uiapp).Execute();

            Assert.Equal(new long[] { 50, 51 }, uiapp.ActiveUIDocument.Selection.GetElementIds().Select(id => id.Value).OrderBy(v => v));
        }
    }
}
