/*
 * Checks the select-by-system tool on two small MEP models. One element is picked, the controller
 * runs, and the selection is read back as sorted ids. Pipes are expected to be grouped by their
 * piping system and ducts by their system type.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXTW.WPF.SelectBySystemTool.Controllers;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class SelectBySystemTests
    {
        // Runs the tool with the one element picked and gives the ids it selects.
        private static long[] SelectedAfterPicking(Document doc, long picked)
        {
            // The pick is placed on the active UIDocument's selection, which is also where the
            // result is read back after Execute.
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(picked) });
            new SelectBySystemController(uiapp).Execute();
            return uiapp.ActiveUIDocument.Selection.GetElementIds().Select(id => id.Value).OrderBy(v => v).ToArray();
        }

        [Fact]
        public void APickedPipeSelectsEveryElementOfItsPipingSystem()
        {
            // Pipes 40 and 41 are in system 30 and pipe 42 is in system 31. Each pipe's system
            // number parameter holds the same id as its SystemId.
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 30, \"class\": \"PipingSystem\", \"name\": \"Hot water\" }," +
                "{ \"id\": 31, \"class\": \"PipingSystem\", \"name\": \"Cold water\" }," +
                "{ \"id\": 40, \"class\": \"Pipe\", \"category\": \"OST_PipeCurves\", \"name\": \"P1\", \"SystemId\": 30, \"parameters\": { \"RBS_PIPING_SYSTEM_NUMBER_PARAM\": { \"value\": 30, \"spec\": \"Reference.Material\" } } }," +
                "{ \"id\": 41, \"class\": \"Pipe\", \"category\": \"OST_PipeCurves\", \"name\": \"P2\", \"SystemId\": 30, \"parameters\": { \"RBS_PIPING_SYSTEM_NUMBER_PARAM\": { \"value\": 30, \"spec\": \"Reference.Material\" } } }," +
                "{ \"id\": 42, \"class\": \"Pipe\", \"category\": \"OST_PipeCurves\", \"name\": \"P3\", \"SystemId\": 31, \"parameters\": { \"RBS_PIPING_SYSTEM_NUMBER_PARAM\": { \"value\": 31, \"spec\": \"Reference.Material\" } } }");

            // Picking 40 keeps it and adds only 41. Neither the other system's pipe nor the system
            // elements themselves are selected.
            Assert.Equal(new long[] { 40, 41 }, SelectedAfterPicking(doc, 40));
        }

        [Fact]
        public void APickedDuctSelectsEveryElementOfItsSystemType()
        {
            // Ducts 50 and 51 share system type 30 and abbreviation SA, while 52 has 31 and RA, so
            // either value separates them.
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 30, \"class\": \"MechanicalSystem\", \"name\": \"Supply Air\" }," +
                "{ \"id\": 31, \"class\": \"MechanicalSystem\", \"name\": \"Return Air\" }," +
                "{ \"id\": 50, \"class\": \"Duct\", \"category\": \"OST_DuctCurves\", \"name\": \"D1\", \"SystemId\": 30, \"parameters\": { \"RBS_DUCT_SYSTEM_TYPE_PARAM\": { \"value\": 30, \"spec\": \"Reference.Material\" }, \"RBS_DUCT_SYSTEM_ABBREVIATION_PARAM\": \"SA\" } }," +
                "{ \"id\": 51, \"class\": \"Duct\", \"category\": \"OST_DuctCurves\", \"name\": \"D2\", \"SystemId\": 30, \"parameters\": { \"RBS_DUCT_SYSTEM_TYPE_PARAM\": { \"value\": 30, \"spec\": \"Reference.Material\" }, \"RBS_DUCT_SYSTEM_ABBREVIATION_PARAM\": \"SA\" } }," +
                "{ \"id\": 52, \"class\": \"Duct\", \"category\": \"OST_DuctCurves\", \"name\": \"D3\", \"SystemId\": 31, \"parameters\": { \"RBS_DUCT_SYSTEM_TYPE_PARAM\": { \"value\": 31, \"spec\": \"Reference.Material\" }, \"RBS_DUCT_SYSTEM_ABBREVIATION_PARAM\": \"RA\" } }");

            // Picking 50 keeps it and adds only 51. Duct 52 and the system elements stay out.
            Assert.Equal(new long[] { 50, 51 }, SelectedAfterPicking(doc, 50));
        }
    }
}
