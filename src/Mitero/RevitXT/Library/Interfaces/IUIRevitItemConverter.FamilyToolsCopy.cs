/*
 * Defines a converter from a Revit UI ribbon item to the matching Autodesk.Windows ribbon item.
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
