/*
 * Declares lookup models: ElementsInProject maps element ids to ViewsInProject entries, each
 * pairing a view id with a list of sheet ids; isEmpty starts true and the collections start empty.
 */
using Autodesk.Revit.DB;
using Mitero.LANROVIA.RevitTools.Shared.Models;
using System.Collections.Generic;

namespace Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.Models
{
    public class ElementsInProject : BaseModel
    {
        /// <summary>
        /// Each key holds a list, so one element id can map to several view entries.
        /// </summary>
        public Dictionary<ElementId, List<ViewsInProject>> elementsInProjectDic { get; set; }
        public bool isEmpty { get; set; }

        public ElementsInProject()
        {
            elementsInProjectDic = new Dictionary<ElementId, List<ViewsInProject>>();
            isEmpty = true;
        }
    }

    public class ViewsInProject : BaseModel
    {
        public ElementId viewID { get; set; }
        public List<ElementId> sheetsContainsView { get; set; }

        public ViewsInProject()
        {
            sheetsContainsView = new List<ElementId>();
        }
    }
}
