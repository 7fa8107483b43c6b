/*
 * Part of the Revit stand-in (not Revit): the members that the 007 section box editor calls,
 * working on the in-memory model.
 */
namespace Autodesk.Revit.DB
{
    public partial class View3D
    {
        // The orientation that SetOrientation sets: eye at the origin, looking against the view direction.
        public ViewOrientation3D GetOrientation() { return new ViewOrientation3D(Origin, UpDirection, ViewDirection.Negate()); }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        public UIApplication Application { get { return new UIApplication(Document.Application) { ActiveUIDocument = this }; } }
    }
}
