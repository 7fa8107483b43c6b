/*
 * Declares a conversion from a Revit API ribbon item to the matching Autodesk.Windows ribbon item.
 */
using Autodesk.Revit.UI;
using Autodesk.Windows;

namespace Mitero.RevitXT.Library.Interfaces
{
    public interface IUIRevitItemConverter
    {
        Autodesk.Windows.RibbonItem GetRibbonItem(Autodesk.Revit.UI.RibbonItem item);
    }
}
