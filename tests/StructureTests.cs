using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Structure.Controllers;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    using View = Autodesk.Revit.DB.View;

    public class StructureTests
    {
        [Fact]
        public void MakeUnobscuredShowsTheBarsUnobscuredInTheActiveViewAndMakeObscuredHidesThemAgain()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 3, \"class\": \"View3D\", \"category\": \"OST_Views\", \"name\": \"{3D}\" }," +
                "{ \"id\": 20, \"class\": \"Rebar\", \"category\": \"OST_Rebar\", \"name\": \"Bar 1\" }," +
                "{ \"id\": 21, \"class\": \"Rebar\", \"category\": \"OST_Rebar\", \"name\": \"Bar 2\" }");
            doc.ActiveView = (View)doc.GetElement(new ElementId(3));
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };

            foreach (var method in new[] { VisibilityMethod.MakeUnobscured, VisibilityMethod.MakeObscured })
            {
                using (var t = new Transaction(doc, "visibility"))
                {
                    t.Start();
                    var tool = new RebarVisibilityController(uiapp) { Method = method };
                    tool.Execute();
                    tool.Cleanup();
                    t.Commit();
                }
                foreach (var id in new[] { 20, 21 })
                    Assert.Equal(method == VisibilityMethod.MakeUnobscured, ((Rebar)doc.GetElement(new ElementId(id))).IsUnobscuredInView(doc.ActiveView));
            }
        }
    
        [Fact]
        public void MakeSolidShowsTheBarsSolidInA3DViewOnly()
        {
            var doc = SharedLibraryTests.Model(
                "{ \"id\": 3, \"class\": \"View3D\", \"category\": \"OST_Views\", \"name\": \"{3D}\" }," +
                "{ \"id\": 4, \"class\": \"ViewPlan\", \"category\": \"OST_Views\", \"name\": \"Plan\" }," +
                "{ \"id\": 20, \"class\": \"Rebar\", \"category\": \"OST_Rebar\", \"name\": \"Bar 1\" }");
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            var view3D = (View3D)doc.GetElement(new ElementId(3));
            var bar = (Rebar)doc.GetElement(new ElementId(20));

            foreach (var viewId in new[] { 4, 3 })
            {
                doc.ActiveView = (View)doc.GetElement(new ElementId(viewId));
                using (var t = new Transaction(doc, "solid"))
                {
                    t.Start();
                    new RebarVisibilityController(uiapp) { Method = VisibilityMethod.MakeSolid }.Execute();
                    t.Commit();
                }
                Assert.Equal(viewId == 3, bar.IsSolidInView(view3D));
            }
        }
    }
}
