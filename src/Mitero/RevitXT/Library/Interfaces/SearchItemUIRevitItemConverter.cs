/*
 * Finds the ribbon control for a Revit API ribbon item by scanning every tab and panel of the
 * running ribbon and matching each item's AutomationName against the item's Name.
 */
using Autodesk.Revit.UI;
using Autodesk.Windows;
using UIFramework;


namespace Mitero.RevitXT.Library.Interfaces
{
    public class SearchItemUIRevitItemConverter : IUIRevitItemConverter
    {
        public Autodesk.Windows.RibbonItem GetRibbonItem(Autodesk.Revit.UI.RibbonItem item)
        {
            foreach (Autodesk.Windows.RibbonTab ribbonTab in RevitRibbonControl.RibbonControl.Tabs)
            {
                foreach (Autodesk.Windows.RibbonPanel ribbonPanel in ribbonTab.Panels)
                {
                    foreach (Autodesk.Windows.RibbonItem ribbonItem in ribbonPanel.Source.Items)
                    {
                        // Only items directly in each panel's Source.Items are checked. The first
                        // name match is returned, and null if none matches.
                        if (ribbonItem.AutomationName == item.Name)
                            return  ribbonItem;
                    }
                }
            }

            return null;
        }
    }
}
