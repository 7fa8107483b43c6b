/*
 * Pairs a view template's name and type with the filter models read from it.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Mitero.LANROVIA.ViewFilterPropagator.PropagateFiltersDomain
{
    public class ViewTemplateInfo
    {
        public string ViewName { get; set; }

        public ViewType ViewType { get; set; }

        public List<FilterModel> FilterModels { get; set; }
        /// <summary>
        /// Stores the given filter list as it is, without copying it.
        /// </summary>
        public ViewTemplateInfo(View viewTempalte, List<FilterModel> filterModels)
        {
            ViewName = viewTempalte.Name;
            ViewType = viewTempalte.ViewType;
            FilterModels = filterModels;
        }
    }
}
