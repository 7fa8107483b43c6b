/*
 * Tests the shared library against small JSON models. Model writes an element list into a
 * temporary file and opens it as a Document, and the other test classes reuse it. One test checks
 * that selecting by category returns only elements of those categories. The other sets parameter
 * values from text inside a transaction and reads them back after commit.
 */
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Xunit;

namespace Mitero.RevitXT.Tests
{
    public class SharedLibraryTests
    {
        /// <summary>
        /// Wraps the given comma-separated element objects in a titled model. Each call writes a
        /// new randomly named file, so each test gets its own model.
        /// </summary>
        internal static Document Model(string elements)
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");
            System.IO.File.WriteAllText(file, "{ \"title\": \"Test\", \"elements\": [" + elements + "] }");
            return ModelFile.Open(new Autodesk.Revit.ApplicationServices.Application(), file);
        }

        /// <summary>
        /// One level, a wall on it with a start-to-end location and three parameters of different
        /// value kinds, and a door with a point location.
        /// </summary>
        private const string Walls =
            "{ \"id\": 1, \"class\": \"Level\", \"category\": \"OST_Levels\", \"name\": \"Level 1\" }," +
            "{ \"id\": 10, \"class\": \"Wall\", \"category\": \"OST_Walls\", \"name\": \"W\", \"level\": 1, \"location\": { \"start\": [0,0,0], \"end\": [10,0,0] }," +
            "  \"parameters\": { \"Comments\": \"north\", \"Length\": { \"value\": 10.0, \"spec\": \"Length\" }, \"Count\": 2 } }," +
            "{ \"id\": 11, \"class\": \"FamilyInstance\", \"category\": \"OST_Doors\", \"name\": \"D\", \"location\": [1,0,0] }";

        [Fact]
        public void SelectionGetsTheModelElementsOfTheGivenCategoriesOnly()
        {
            var doc = Model(Walls);
            Assert.Equal(new long[] { 10 }, Selection.GetFromModel(doc, BuiltInCategory.OST_Walls).Select(e => e.Id.Value));
            // With both categories the wall 10 comes before the door 11, and the level is not
            // returned.
            Assert.Equal(new long[] { 10, 11 }, Selection.GetFromModel(doc, new[] { BuiltInCategory.OST_Walls, BuiltInCategory.OST_Doors }).Select(e => e.Id.Value));
        }

        [Fact]
        public void ParameterValuesAreSetFromTextByTheirStorageTypeInsideATransaction()
        {
            var doc = Model(Walls);
            var wall = doc.GetElement(new ElementId(10));
            using (var t = new Transaction(doc, "set"))
            {
                t.Start();
                Assert.True(Parameters.SetParameterValue(wall.LookupParameter("Comments"), "south"));
                Assert.True(Parameters.SetParameterValue(wall.LookupParameter("Count"), "5"));
                // The expected 10.0 below is 3048 read as millimetres in Revit's internal feet:
                // 3048 / 304.8 = 10.
                Assert.True(wall.LookupParameter("Length").SetParameterValue("3048", "."));
                // Text that does not parse as a number is refused with false rather than an
                // exception.
                Assert.False(wall.LookupParameter("Length").SetParameterValue("abc", "."));
                t.Commit();
            }
            Assert.Equal("south", Parameters.GetParameterValueString(wall.LookupParameter("Comments")));
            Assert.Equal(5, wall.LookupParameter("Count").AsInteger());
            Assert.Equal(10.0, wall.LookupParameter("Length").AsDouble(), 6);
            // After commit no transaction is open, so a direct Set must throw.
            Assert.ThrowsAny<Autodesk.Revit.Exceptions.InvalidOperationException>(() => wall.LookupParameter("Comments").Set("x"));
        }
    }
}
