using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.BELNETRO;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class BelnetroTests
    {
        private const string Doors =
            "{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }," +
            "{ \"id\": 20, \"class\": \"Family\", \"category\": \"OST_Doors\", \"name\": \"Door\" }," +
            "{ \"id\": 21, \"class\": \"FamilySymbol\", \"category\": \"OST_Doors\", \"name\": \"D80\", \"FamilyId\": 20 }," +
            "{ \"id\": 22, \"class\": \"FamilySymbol\", \"category\": \"OST_Doors\", \"name\": \"D90\", \"FamilyId\": 20 }," +
            "{ \"id\": 30, \"class\": \"FamilyInstance\", \"category\": \"OST_Doors\", \"name\": \"D80\", \"type\": 21, \"level\": 1, \"location\": [0,0,0] }";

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

            Assert.Equal(Result.Succeeded, new NextTypeCommand().Execute(data, ref message, null));
            Assert.Equal(22, door.Symbol.Id.Value);
            Assert.Equal(Result.Succeeded, new NextTypeCommand().Execute(data, ref message, null));
            Assert.Equal(21, door.Symbol.Id.Value);
        }
    }
}
