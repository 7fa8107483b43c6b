/*
 * Bridges Revit's UI ribbon wrapper types and the underlying Autodesk.Windows ribbon. Both
 * namespaces define RibbonItem, hence the fully qualified names.
 */
using Autodesk.Revit.UI;
using Autodesk.Windows;

namespace Mitero.RevitXT.Library.Interfaces
{
    /// <summary>
    /// Interface to be implemented by each version specific API to retrieve
    /// a Windows.Ribbon item based on it's Autodesk.Revit.UI counterpart.
    /// </summary>
    public interface IUIRevitItemConverter
    {        
        Autodesk.Windows.RibbonItem GetRibbonItem(Autodesk.Revit.UI.RibbonItem item);
    }
}
