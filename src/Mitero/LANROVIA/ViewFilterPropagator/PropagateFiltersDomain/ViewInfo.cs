/*
 * Wraps a Revit view with its name, type and discipline, and applies filters to it. ApplyFilters
 * writes to the view's assigned template when there is one, and to the view itself otherwise. It
 * adds only filters not already present, then copies each filter's visibility and any overrides.
 * All failures are caught, so one bad filter or view does not stop the rest.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;

namespace Mitero.LANROVIA.ViewFilterPropagator.PropagateFiltersDomain
{
    public class ViewInfo
    {
        public View View { get; set; }
        public string ViewName { get; set; }
        public ViewType ViewType { get; set; }
        public ViewDiscipline ViewDiscipline { get; set; }
        public ViewInfo(View view)
        {
            this.View = view;
            this.ViewName = view.Name;
            this.ViewType = view.ViewType;
            // If reading Discipline throws, the enum's default value is stored instead, so the
            // view can still be listed.
            try
            {
                this.ViewDiscipline = view.Discipline;
            }
            catch (Exception)
            {
                this.ViewDiscipline = default(ViewDiscipline);
            }
        }

        internal void ApplyFilters(List<FilterModel> selectedFilters)
        {
            var viewTemplateId = this.View.ViewTemplateId;
            View viewToAddFilters = null;
            // A view with no template takes the filters directly. A view with a template has them
            // written to that template.
            if (viewTemplateId == ElementId.InvalidElementId)
            {
                viewToAddFilters = this.View;
            }
            else
            {
                if (this.View.Document.GetElement(viewTemplateId) is View vt)
                {
                    viewToAddFilters = vt;
                }
                else
                {
                    // The template id does not resolve to a view, so this view is left unchanged.
                    return;
                }
            }

            // Taken before any additions. When several views share one template, the template is
            // filled by the first of them, and the later ones find those filters already present.
            var filterAlreadyApplied = viewToAddFilters.GetFilters().ToHashSet();

            try
            {

                foreach (var selectedFilter in selectedFilters)
                {
                    if (!filterAlreadyApplied.Contains(selectedFilter.FilterElementId))
                    {
                        try
                        {
                            // The filter must be on the view before its visibility or overrides
                            // can be set, so this call comes first.
                            viewToAddFilters.AddFilter(selectedFilter.FilterElementId);
                            viewToAddFilters.SetFilterVisibility(selectedFilter.FilterElementId, selectedFilter.FilterVisibility);

                            // Models built from an id and name alone carry no overrides, so only
                            // visibility is set for them.
                            if (selectedFilter.OverrideGraphicSettings != null)
                                viewToAddFilters.SetFilterOverrides(selectedFilter.FilterElementId, selectedFilter.OverrideGraphicSettings);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
