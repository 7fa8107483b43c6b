/*
 * A view direction the assembly view tool (version 2) offers: an assembly detail orientation, or a
 * custom entry named by its text ("3D", or empty for no view).
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.View.Models
{
    internal class AssemblyViewDirectionModel2
    {
        public AssemblyDetailViewOrientation Orientation { get; set; }

        public bool CustomOrientation { get; set; }

        public string OrientationName { get; set; } = string.Empty;

        public void SetOrientation(AssemblyDetailViewOrientation orientation, bool customOrientation, string name)
        {
            Orientation = orientation;
            CustomOrientation = customOrientation;
            OrientationName = customOrientation ? name : orientation.ToString();
        }

        public override string ToString()
        {
            return OrientationName;
        }
    }
}
