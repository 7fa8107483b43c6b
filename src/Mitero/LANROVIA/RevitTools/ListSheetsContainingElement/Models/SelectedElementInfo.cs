/*
 * Defines a three-level tree: an element with lists of sheets and views, each sheet pointing back
 * to its element, and each view pointing back to its sheet and holding the Revit View.
 * OpenViewEventHandler follows these back-links to get from a view to its sheet or element. The
 * constructors set nothing, so lists and links stay null until filled.
 */
using Autodesk.Revit.DB;
using Mitero.LANROVIA.RevitTools.Shared.Models;
using System.Collections.Generic;

namespace Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.Models
{
    public class SelectedElementInfo : BaseModel
    {
        public string Name { get; set; }
        public bool IsChecked { get; set; }
        public ElementId ID { get; set; }

        public List<SheetInfo> viewSheets { get; set; }
        public List<ViewInfo> views { get; set; }

        public SelectedElementInfo()
        {
        }
    }

    public class SheetInfo : BaseModel
    {
        public string Name { get; set; }
        public SelectedElementInfo parentElement { get; set; }
        public bool IsChecked { get; set; }
        public ElementId SheetID { get; set; }

        public List<ViewInfo> views { get; set; }

        public SheetInfo() { }
    }

    public class ViewInfo : BaseModel
    {
        public string Name { get; set; }
        public SheetInfo parentSheet { get; set; }
        public bool IsChecked { get; set; }

        /// <summary>
        /// Used directly as the view to activate when a view is opened.
        /// </summary>
        public View NativeItem { get; set; }

        public ViewInfo() { }
    }
}
