/*
 * A view direction the assembly view tool offers: an assembly detail orientation, or a custom
 * entry named by its text ("3D", or empty for no view).
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.View.Models
{
    internal class AssemblyViewDirectionModel
    {
        public AssemblyViewDirectionModel(AssemblyDetailViewOrientation orientation, bool customOrientation, string name)
        {
            Orientation = orientation;
            CustomOrientation = customOrientation;
            OrientationName = customOrientation ? name : orientation.ToString();
        }

        public AssemblyDetailViewOrientation Orientation { get; set; }

        public bool CustomOrientation { get; set; }

        public string OrientationName { get; set; }

        public override string ToString()
        {
            return OrientationName;
        }
    }
}
