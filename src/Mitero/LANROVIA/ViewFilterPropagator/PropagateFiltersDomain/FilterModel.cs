/*
 * Describes one view filter by id and name, and optionally with the visibility and graphic
 * overrides it has in a given view, so it can be applied to other views.
 */
using Autodesk.Revit.DB;
using System.Security.Policy;

namespace Mitero.LANROVIA.ViewFilterPropagator.PropagateFiltersDomain
{
    public class FilterModel
    {
        /// <summary>
        /// Reads the visibility and overrides the filter has in this view. The filter must already
        /// be applied to the view.
        /// </summary>
        public FilterModel(FilterElement filterElement, View view)
        {
            this.FilterName = filterElement.Name;
            this.FilterElementId = filterElement.Id;
            this.FilterVisibility = view.GetFilterVisibility(filterElement.Id);
            this.OverrideGraphicSettings = view.GetFilterOverrides(filterElement.Id);
        }
        /// <summary>
        /// Sets only id and name. FilterVisibility stays false and OverrideGraphicSettings stays
        /// null, so applying such a model hides the filter and sets no overrides.
        /// </summary>
        public FilterModel(int filterElementId, string filterElementName)
        {
            this.FilterName = filterElementName;
            this.FilterElementId = new ElementId(filterElementId);
        }
        public string FilterName { get; set; }
        public ElementId FilterElementId { get; set; }
        public bool FilterVisibility { get; set; }
        public OverrideGraphicSettings OverrideGraphicSettings { get; set; }
    }
}
