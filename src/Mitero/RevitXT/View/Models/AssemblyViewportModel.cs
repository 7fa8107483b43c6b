/*
 * A viewport of an assembly sheet definition: its view's name and direction, the view template
 * (one slot, empty for none) and its centre on the sheet.
 */
namespace Mitero.RevitXT.View.Models
{
    internal class AssemblyViewportModel
    {
        public string Name { get; set; }

        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public AssemblyViewDirectionModel ViewDirection { get; set; }

        public Autodesk.Revit.DB.View[] ViewTemplate { get; set; } = new Autodesk.Revit.DB.View[1];
    }
}
