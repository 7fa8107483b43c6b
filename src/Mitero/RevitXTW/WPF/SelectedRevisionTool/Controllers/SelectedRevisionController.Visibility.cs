/*
 * The part of the controller its main file calls but does not hold: whether an element shows in a
 * view, that is whether the view's elements include it.
 */
using System.Linq;
using Autodesk.Revit.DB;

namespace Mitero.RevitXTW.WPF.SelectedRevisionTool.Controllers;

internal partial class SelectedRevisionController
{
    private bool IsElementVisible(Element e, View view, View3D prespView)
    {
        return new FilteredElementCollector(Doc, view.Id).ToElementIds().Contains(e.Id);
    }
}
