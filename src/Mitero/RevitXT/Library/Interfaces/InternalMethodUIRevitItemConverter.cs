/*
 * Gets the ribbon control behind a Revit API ribbon item by calling that item's non-public
 * instance method getRibbonItem through reflection.
 */
using System.Reflection;
using Autodesk.Revit.UI;
using Autodesk.Windows;

namespace Mitero.RevitXT.Library.Interfaces
{
    public class InternalMethodUIRevitItemConverter : IUIRevitItemConverter
    {
        public Autodesk.Windows.RibbonItem GetRibbonItem(Autodesk.Revit.UI.RibbonItem item)
        {
            return item.GetType().GetMethod("getRibbonItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null) as Autodesk.Windows.RibbonItem;
        }
    }
}
