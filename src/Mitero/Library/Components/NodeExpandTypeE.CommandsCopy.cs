/*
 * Expansion states for tree nodes: Collapsed is 0, ExpandFirst is 1 and Expanded is fixed at 10.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library.Properties;
using Newtonsoft.Json;

namespace Mitero.Library.Components
{
    public enum NodeExpandTypeE
    {
        Collapsed,
        ExpandFirst,
        Expanded = 10
    }
}
