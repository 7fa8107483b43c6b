using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.WPF.QTO.Controllers;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class Tools006Tests
    {
        static UIApplication App(Document doc, params long[] selected)
        {
            var uiapp = new UIApplication(doc.Application) { ActiveUIDocument = new UIDocument(doc) };
            uiapp.ActiveUIDocument.Selection.SetElementIds(selected.Select(id => new ElementId(id)).ToList());
            return uiapp;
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
    }
}
