/*
 * Cloud view categories with All first as zero, followed by plan, section, elevation and detail
 * views.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;

namespace Mitero.RevitXTW.WPF.SelectedRevisionTool.Models
{
    //<summary>
    //This enum identifies different cloud view types
    //</summary>
    public enum CloudViewTypes
    {
        All,
        Plan,
        Section,
        Elevation,
        Detail
    }
}
