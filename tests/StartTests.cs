/*
 * Runs the add-in through its entry points. OnStartup must build the ribbon tab. RevitHost's Main
 * must open a JSON model, select an element, run a command and print the outcome. The second test
 * captures the console to check that the unlicensed command fails and the wall keeps its
 * parameters.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.UI;
using Mitero.RevitXT.WPF;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class StartTests
    {
        private const string SmallModel =
            "{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }," +
            "{ \"id\": 3, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Level 1\", \"level\": 1 }," +
            "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"level\": 1, \"parameters\": { \"Comments\": \"north\" } }";

        [Fact]
        public void OnStartupBuildsAPanelForEachToolFolderOfTheShippedRibbonFile()
        {
            var app = new UIControlledApplication(new Autodesk.Revit.ApplicationServices.Application());
            var startup = new Startup();
            Assert.Equal(Result.Succeeded, startup.OnStartup(app));
            var panels = app.GetRibbonPanels("Mitero_XT").Select(p => p.Name).ToList();
            Assert.Contains("Structure", panels);
            Assert.Contains("LANROVIA", panels);
            // Exactly twenty panels are expected on the tab, so adding or removing a panel changes
            // this count.
            Assert.Equal(20, panels.Count);
            startup.OnShutdown(app);
        }

        [Fact]
        public void ACommandStartedThroughTheHostAnswersTheLicenceRefusalAndLeavesTheModel()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");
            // activeView 3 makes the Level 1 plan the active view when the host opens the model.
            System.IO.File.WriteAllText(file, "{ \"title\": \"Small\", \"activeView\": 3, \"elements\": [" + SmallModel + "] }");
            var output = new StringWriter();
            var console = Console.Out;
            // Main writes its report to Console.Out. The writer is swapped for a StringWriter and
            // restored in finally even if Main throws.
            Console.SetOut(output);
            int rc;
            try
            {
                rc = RevitHost.Program.Main(new[] { "--model", file, "--select", "10", "--run", "Mitero.RevitXT.Structure.MakeSolidCommand" });
            }
            finally
            {
                Console.SetOut(console);
            }

            var text = output.ToString();
            // Return code 1 goes with the failed result checked below.
            Assert.Equal(1, rc);
            Assert.Contains("Tab: Mitero_XT", text);
            Assert.Contains("Result: Failed", text);
            Assert.Contains("Message: No license for Mitero Toolkit for Revit. Please contact your dealer.", text);
            // The element dump still shows the original comment, so the refused command changed
            // nothing.
            Assert.Contains("Wall 10 \"W\" [Walls] Comments=north", text);
        }
    }
}
