/*
 * Checks the selection and geometry controllers against small in-memory models. Each test builds a
 * document, sets the active selection, runs a controller or command, and then compares the
 * resulting selection or model with the expected element ids. The three select-similar tests share
 * one door model and one helper, which picks door 30 and answers the scope popup. The host, cut
 * and opening tests each build their own model. Selections are read back as sorted ids, so the
 * assertions do not depend on the order in which a controller adds elements.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Popups;
using Mitero.RevitXT.Geometry.Controllers;
using Mitero.RevitXT.Library.Controllers;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class Geometry007Tests
    {
        /// <summary>
        /// Wall 10 sits on level 1. Family 20 has types 21 (D80) and 22 (D90), and family 23 has
        /// type 24 (S1). Instances 30 and 33 share type 21, 31 is type 22 of the same family, and
        /// 32 belongs to the other family. Category, family and type scope therefore each give a
        /// different set of doors.
        /// </summary>
        private const string Doors =
            "{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }," +
            "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"level\": 1, \"location\": { \"start\": [0,0,0], \"end\": [10,0,0] } }," +
            "{ \"id\": 20, \"class\": \"Family\", \"name\": \"Door\" }," +
            "{ \"id\": 21, \"class\": \"FamilySymbol\", \"category\": \"OST_Doors\", \"name\": \"D80\", \"FamilyId\": 20 }," +
            "{ \"id\": 22, \"class\": \"FamilySymbol\", \"category\": \"OST_Doors\", \"name\": \"D90\", \"FamilyId\": 20 }," +
            "{ \"id\": 23, \"class\": \"Family\", \"name\": \"Slider\" }," +
            "{ \"id\": 24, \"class\": \"FamilySymbol\", \"category\": \"OST_Doors\", \"name\": \"S1\", \"FamilyId\": 23 }," +
            "{ \"id\": 30, \"class\": \"FamilyInstance\", \"category\": \"OST_Doors\", \"name\": \"D80\", \"type\": 21, \"level\": 1, \"location\": [0,0,0] }," +
            "{ \"id\": 31, \"class\": \"FamilyInstance\", \"category\": \"OST_Doors\", \"name\": \"D90\", \"type\": 22, \"level\": 1, \"location\": [2,0,0] }," +
            "{ \"id\": 32, \"class\": \"FamilyInstance\", \"category\": \"OST_Doors\", \"name\": \"S1\", \"type\": 24, \"level\": 1, \"location\": [4,0,0] }," +
            "{ \"id\": 33, \"class\": \"FamilyInstance\", \"category\": \"OST_Doors\", \"name\": \"D80\", \"type\": 21, \"level\": 1, \"location\": [6,0,0] }";

        // Runs the controller on door 30 and answers its popup with "Project".
        private static long[] SelectSimilar(Func<UIApplication, RvtController> controller)
        {
            // The selection set here and read back at the end lives on the UIApplication's active
            // UIDocument over this same document.
            var doc = SharedLibraryTests.Model(Doors);
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(30) });
            // Execute is called on this thread after the timer starts, so the popup is answered
            // from the timer's Tick handler rather than by code placed after Execute. The handler
            // polls every 100 ms.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The open forms are searched on each tick. Null means the popup is not shown
                    // yet, so the timer keeps running.
                    var popup = Application.OpenForms.OfType<ProjectOrView>().FirstOrDefault();
                    // The timer stops before the click so that a later tick cannot click again.
                    // The button is found by its control name "Project", and the cast and click
                    // fail if no control has that name.
                    if (popup != null) { timer.Stop(); ((Button)popup.Controls["Project"]).PerformClick(); }
                };
                timer.Start();
                // The timer is disposed when Execute returns, whether or not it ever found the
                // popup.
                controller(uiapp).Execute();
            }
            // Ids are sorted so the expected arrays can be written in ascending order.
            return uiapp.ActiveUIDocument.Selection.GetElementIds().Select(id => id.Value).OrderBy(v => v).ToArray();
        }

        [Fact]
        public void SelectSimilarCategorySelectsEveryDoorInTheProject()
        {
            // Category scope takes all four doors, including 32 of the other family. The wall and
            // the level stay out.
            Assert.Equal(new long[] { 30, 31, 32, 33 }, SelectSimilar(uiapp => new SelectSimilarCategory(uiapp)));
        }

        [Fact]
        public void SelectSimilarFamilySelectsTheDoorsOfTheSameFamily()
        {
            // Family 20 covers types 21 and 22, which gives doors 30, 31 and 33. Door 32, of
            // family 23, drops out.
            Assert.Equal(new long[] { 30, 31, 33 }, SelectSimilar(uiapp => new SelectSimilarFamilyController(uiapp)));
        }

        [Fact]
        public void SelectSimilarTypeSelectsTheDoorsOfTheSameType()
        {
            // Only door 33 shares type 21 with the picked door 30.
            Assert.Equal(new long[] { 30, 33 }, SelectSimilar(uiapp => new SelectSimilarType(uiapp)));
        }

        [Fact]
        public void SelectHostAndHostedAddsTheDoorsThatTheSelectedWallHosts()
        {
            // Walls 10 and 11 lie 20 apart in y. Door 30 is hosted by wall 10 and door 31 by wall
            // 11, and each door's box lies inside its host's box.
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W1\", \"bbox\": { \"min\": [0,-0.3,0], \"max\": [10,0.3,10] } }," +
                "{ \"id\": 11, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W2\", \"bbox\": { \"min\": [0,19.7,0], \"max\": [10,20.3,10] } }," +
                "{ \"id\": 30, \"class\": \"FamilyInstance\", \"category\": \"OST_Doors\", \"name\": \"D1\", \"HostId\": 10, \"bbox\": { \"min\": [2,-0.3,0], \"max\": [3,0.3,7] } }," +
                "{ \"id\": 31, \"class\": \"FamilyInstance\", \"category\": \"OST_Doors\", \"name\": \"D2\", \"HostId\": 11, \"bbox\": { \"min\": [2,19.7,0], \"max\": [3,20.3,7] } }");
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(10) });

            new SelectHostAndHostedController(uiapp).Execute();

            // The picked wall stays selected and only its own door 30 is added. Door 31, hosted by
            // the other wall, is not.
            Assert.Equal(new long[] { 10, 30 }, uiapp.ActiveUIDocument.Selection.GetElementIds().Select(id => id.Value).OrderBy(v => v));
        }

        [Fact]
        public void MultiCutCutsTheSelectedColumnsWithThePanelsAndLogsTheOtherElements()
        {
            // The selection mixes a wall, a structural column and a curtain wall panel, so the
            // controller has to sort them by category.
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\" }," +
                "{ \"id\": 40, \"class\": \"FamilyInstance\", \"category\": \"OST_StructuralColumns\", \"name\": \"C\" }," +
                "{ \"id\": 50, \"class\": \"FamilyInstance\", \"category\": \"OST_CurtainWallPanels\", \"name\": \"P\" }");
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(new[] { new ElementId(10), new ElementId(40), new ElementId(50) });

            var controller = new MultiCutController(uiapp);
            // Unlike the other controllers in this file, MultiCutController is given ReadData
            // before Execute.
            controller.ReadData();
            controller.Execute();

            // Column 40 must end up with an instance void cut made by panel 50.
            Assert.True(InstanceVoidCutUtils.InstanceVoidCutExists(doc.GetElement(new ElementId(40)), doc.GetElement(new ElementId(50))));
            // Exactly one log entry is expected, and it names wall 10, which is neither a column
            // nor a panel. Assert.Single fails if the wall is logged twice or not at all.
            Assert.Equal(10, Assert.Single(controller.Logs).FailingElementId.Value);
        }

        // The duct crosses wall 10; wall 11 stands beyond its end.
        [Fact]
        public void FaceOpeningCutsAnOpeningAsLargeAsTheDuctInTheWallItCrosses()
        {
            // Both walls run along y and are 0.5 thick, wall 10 spanning x 4.5 to 5 and wall 11
            // spanning x 20 to 20.5. Duct 40 runs along x from 0 to 10 at height 3, with a box 1
            // wide and 0.5 high, so it reaches wall 10 but not wall 11.
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 3, \"class\": \"View3D\", \"category\": \"OST_Views\", \"name\": \"{3D}\", \"ViewType\": \"ThreeD\" }," +
                "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W1\", \"location\": { \"start\": [4.75,-5,0], \"end\": [4.75,5,0] }, \"bbox\": { \"min\": [4.5,-5,0], \"max\": [5,5,10] } }," +
                "{ \"id\": 11, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W2\", \"location\": { \"start\": [20.25,-5,0], \"end\": [20.25,5,0] }, \"bbox\": { \"min\": [20,-5,0], \"max\": [20.5,5,10] } }," +
                "{ \"id\": 40, \"class\": \"Duct\", \"category\": \"OST_DuctCurves\", \"name\": \"D\", \"location\": { \"start\": [0,0,3], \"end\": [10,0,3] }, \"bbox\": { \"min\": [0,-0.5,2.75], \"max\": [10,0.5,3.25] } }");

            // CutOpenings is called inside a transaction that the test starts and commits itself.
            using (var t = new Transaction(doc, "openings"))
            {
                t.Start();
                Mitero.RevitXT.Geometry.FaceOpeningCommand.CutOpenings(doc, (Autodesk.Revit.DB.Mechanical.Duct)doc.GetElement(new ElementId(40)));
                t.Commit();
            }

            // Exactly one opening is expected in the whole document, so none may be cut in wall
            // 11.
            var opening = Assert.Single(doc.All.OfType<Opening>());
            Assert.Equal(10, opening.Host.Id.Value);
            // The corners are the duct box's y extent (-0.5 to 0.5) and z extent (2.75 to 3.25),
            // placed at x 4.5, the lower x face of wall 10's box.
            Assert.True(opening.BoundaryRect[0].IsAlmostEqualTo(new XYZ(4.5, -0.5, 2.75)));
            Assert.True(opening.BoundaryRect[1].IsAlmostEqualTo(new XYZ(4.5, 0.5, 3.25)));
        }
    }
}
