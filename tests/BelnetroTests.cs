/*
 * Runs the BELNETRO commands and controllers against small models that SharedLibraryTests.Model
 * builds from JSON element lists. Each test builds its document and wraps it with UiApp so the
 * command sees an active document and a selection. It then runs one command or controller and
 * reads the model back to see what changed. The Growl test also opens a local listener and checks
 * the request the command sends to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.BELNETRO;
using Mitero.RevitXT.BELNETRO.FamilyReport.Controllers;
using Mitero.RevitXT.BELNETRO.RemoveParameters.Controllers;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class BelnetroTests
    {
        /// <summary>
        /// Records link to each other by id: FamilyId 20 ties symbols D80 (21) and D90 (22) to the
        /// Door family, and instance 30 points to type 21 and level 1. Its Comments value, north,
        /// is what the formula test matches.
        /// </summary>
        private const string Doors =
            "{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }," +
            "{ \"id\": 20, \"class\": \"Family\", \"category\": \"OST_Doors\", \"name\": \"Door\" }," +
            "{ \"id\": 21, \"class\": \"FamilySymbol\", \"category\": \"OST_Doors\", \"name\": \"D80\", \"FamilyId\": 20 }," +
            "{ \"id\": 22, \"class\": \"FamilySymbol\", \"category\": \"OST_Doors\", \"name\": \"D90\", \"FamilyId\": 20 }," +
            "{ \"id\": 30, \"class\": \"FamilyInstance\", \"category\": \"OST_Doors\", \"name\": \"D80\", \"type\": 21, \"level\": 1, \"location\": [0,0,0], \"parameters\": { \"Comments\": \"north\" } }";

        /// <summary>
        /// Builds what a command or controller receives: a UIDocument on doc whose selection is set
        /// to the given element ids, made the active document of a new UIApplication. With no ids
        /// the selection is empty.
        /// </summary>
        private static UIApplication UiApp(Document doc, params long[] selected)
        {
            var uidoc = new UIDocument(doc);
            var ids = new List<ElementId>();
            foreach (var id in selected) ids.Add(new ElementId(id));
            uidoc.Selection.SetElementIds(ids);
            return new UIApplication(doc.Application) { ActiveUIDocument = uidoc };
        }

        [Fact]
        public void NextTypeSwitchesTheSelectedInstanceToTheNextTypeOfItsFamilyAndWrapsRound()
        {
            var doc = SharedLibraryTests.Model(Doors);
            var data = new ExternalCommandData(UiApp(doc, 30));
            string message = null;
            var door = (FamilyInstance)doc.GetElement(new ElementId(30));

            // Door 30 starts on D80 (21), and its family's types are 21 then 22. The first run
            // moves it to 22. The second run finds no type after 22 and wraps back to 21. The same
            // door object is read after each run, so the assertions see each change on it.
            Assert.Equal(Result.Succeeded, new NextTypeCommand().Execute(data, ref message, null));
            Assert.Equal(22, door.Symbol.Id.Value);
            Assert.Equal(Result.Succeeded, new NextTypeCommand().Execute(data, ref message, null));
            Assert.Equal(21, door.Symbol.Id.Value);
        }

        [Fact]
        public void RemoveParametersClearsTheVendorParametersOfTheDoorFamiliesAndGivesThemTheSolutionsData()
        {
            // The family document comes from a JSON model file with family set to true and no
            // elements, opened through ModelFile.Open. The random file name keeps runs apart.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");
            System.IO.File.WriteAllText(file, "{ \"title\": \"Door\", \"family\": true, \"elements\": [] }");
            var family = ModelFile.Open(new Autodesk.Revit.ApplicationServices.Application(), file);
            var fm = family.FamilyManager;
            using (var t = new Transaction(family, "make"))
            {
                t.Start();
                // FamilyManager.Set writes to the current type, so a type is made before any value
                // is set.
                fm.NewType("900x2100");
                // QR code, Region Asia and Hardware Set are expected to be removed, while Region
                // Europe stays and is filled in.
                foreach (var name in new[] { "QR code", "Region Europe", "Region Asia", "Hardware Set" })
                    fm.AddParameter(name, GroupTypeId.IdentityData, SpecTypeId.String.Text, false);
                fm.AddParameter("Custom Width", GroupTypeId.Geometry, SpecTypeId.Length, false);
                // Custom Width holds 3.0 so the test can see that value reach Frame Width once
                // Custom Width is gone.
                fm.Set(fm.get_Parameter("Custom Width"), 3.0);
                t.Commit();
            }
            var doc = SharedLibraryTests.Model("{ \"id\": 20, \"class\": \"Family\", \"category\": \"OST_Doors\", \"name\": \"Door\" }");
            // The project's family 20 and the family document are both named Door. LoadFamily
            // brings the family into the project where the controller looks for door families.
            doc.LoadFamily(family, null);

            var controller = new RemoveParametersController(UiApp(doc));
            // With removal on and tag NO01, Region Europe is expected to read Norway afterwards.
            controller.UiModel.RemoveParameters = true;
            controller.UiModel.SolutionTag = "NO01";
            controller.Execute();

            var names = fm.GetParameters().Select(p => p.Definition.Name).ToList();
            Assert.DoesNotContain("QR code", names);
            Assert.DoesNotContain("Region Asia", names);
            Assert.DoesNotContain("Hardware Set", names);
            Assert.DoesNotContain("Custom Width", names);
            Assert.Equal(3.0, fm.CurrentType.AsDouble(fm.get_Parameter("Frame Width")));
            Assert.Equal("Norway", fm.CurrentType.AsString(fm.get_Parameter("Region Europe")));
        }

        [Fact]
        public void ActivateGrowlRegistersTheProductAndItsNotificationWithTheGrowlServerOnThisMachine()
        {
            var doc = SharedLibraryTests.Model(Doors);
            string message = null;
            // Session fields are static and shared by every test in the process. Clearing them
            // keeps this test from relying on a registration left by an earlier test.
            Session.Growl = null;
            Session.GrowlApplication = null;
            Session.NotificationType = null;
            // The listener collects what reaches the Growl port on this machine. WaitFor waits up
            // to ten seconds for one request, and Single fails if more arrived. The GNTP text is
            // then checked for the REGISTER line and both names.
            using (var server = new GrowlListener.Listener())
            {
                Assert.Equal(Result.Succeeded, new ActivateGrowlCommand().Execute(new ExternalCommandData(UiApp(doc)), ref message, null));
                Assert.True(server.WaitFor(1, TimeSpan.FromSeconds(10)));
                var request = server.Received.Single();
                Assert.StartsWith("GNTP/1.0 REGISTER NONE", request);
                Assert.Contains("Application-Name: Mitero Toolkit for Revit", request);
                Assert.Contains("Notification-Name: SAMPLE_REVIT_NOTIFICATION", request);
                Assert.Equal("SAMPLE_REVIT_NOTIFICATION", Session.NotificationType.Name);
            }
        }

        [Fact]
        public void FamilyReportListsTheFamiliesOfTheCategoryWithTheirTypesAndParameters()
        {
            var doc = SharedLibraryTests.Model(Doors);
            var controller = new FamilyReportController(UiApp(doc));
            // With Doors chosen, the report is expected to hold the one Door family and its types
            // D80 and D90 in that order.
            controller.SelectedCategory = Category.GetCategory(doc, BuiltInCategory.OST_Doors);
            controller.Execute();

            Assert.Equal("Door", controller.ModelElements.Single().Name);
            Assert.Equal(new[] { "D80", "D90" }, controller.AllTypes);
            Assert.Contains(controller.AllParameters, p => p.EndsWith(": Comments"));
        }
            [Fact]
        public void CalculatedParameterRuleWritesItsFormulaIntoTheDoorsOfTheModel()
        {
            var doc = SharedLibraryTests.Model(Doors);
            var controller = new Mitero.RevitXT.BELNETRO.Controllers.CalculatedParameterDefinitionController(UiApp(doc));
            controller.InitializeLogs();
            // The formula writes N when a door's Comments is north, else S. Door 30 reads north,
            // so its Comments becomes N. CategoryIndex takes the BuiltInCategory value cast to
            // long.
            controller.Execute(new Mitero.RevitXT.BELNETRO.Models.UiCalculatedParameterDefinitionModel
            {
                Name = "Comment", Parameter = "Comments", SelectionOption = Mitero.RevitXT.BELNETRO.Models.PropertySelectT.Model,
                CategoryIndex = (long)BuiltInCategory.OST_Doors, Formula = "if([Comments] = 'north', 'N', 'S')"
            });

            Assert.Equal("N", doc.GetElement(new ElementId(30)).LookupParameter("Comments").AsString());
        }
    }
}
