/*
 * Command that copies the filters of every view template to the non-template project views, with
 * no selection step. It reads each template's filters as FilterModels, which carry the template's
 * visibility and overrides. It collects the views of the accepted types and keeps those that are
 * not templates. It then applies all the filters to all those views in one transaction, and the
 * commit status decides the Result.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.Common.Utils;
using Mitero.LANROVIA.ViewFilterPropagator.PropagateFiltersDomain;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.LANROVIA.ViewFilterPropagator
{
    #region External Command

    /// <summary>
    /// With manual transaction mode the command opens its own transaction, which ApplyFilters does.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class ViewFilterPropagator_Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var revitDoc = commandData.Application.ActiveUIDocument.Document;

            // This query is lazy and is enumerated once, by the loop below.
            IEnumerable<View> viewTemplates = new FilteredElementCollector(revitDoc)
                            .OfClass(typeof(View))
                            .Cast<View>()
                            .Where(v => v.IsTemplate == true);

            var viewTemplatesInfo = new List<ViewTemplateInfo>();
            foreach (var viewTemplate in viewTemplates)
            {
                // A template with no resolvable filters adds an entry with an empty list.
                viewTemplatesInfo.Add(new ViewTemplateInfo(viewTemplate, GetFilterModels(viewTemplate)));
            }

            // The type check does not exclude templates, so they are removed in a separate step
            // below.
            var projectViews = new FilteredElementCollector(revitDoc)
                            .OfClass(typeof(View))
                            .Cast<View>()
                            .Where(v => IsValidViewType(v))
                            .Select(v => new ViewInfo(v))
                            .ToList();

            // The view templates' filters go to every view that is not a template.
            var selectedFilters = viewTemplatesInfo.SelectMany(vt => vt.FilterModels).ToList();
            // Views that use a template have the filters written to that template through
            // ViewInfo.ApplyFilters, not to the view.
            var selectedViews = projectViews.Where(v => !v.View.IsTemplate).ToList();
            return ApplyFilters(revitDoc, selectedFilters, selectedViews);
        }

        /// <summary>
        /// Everything goes into one transaction. Errors for single filters are caught inside
        /// ViewInfo, so only the commit status can make this return Failed.
        /// </summary>
        private Result ApplyFilters(Document revitDoc, List<FilterModel> selectedFilters, List<ViewInfo> selectedViews)
        {
            using (Transaction transaction = new Transaction(revitDoc, "Copy View Filters"))
            {
                transaction.Start();
                foreach (var selectedView in selectedViews)
                {
                    selectedView.ApplyFilters(selectedFilters);
                }

                var commitStatus = transaction.Commit();
                if (commitStatus == TransactionStatus.Committed)
                    return Result.Succeeded;

                return Result.Failed;
            }
        }



        /// <summary>
        /// The same eleven view types as FilterPropagatorService. Any other type is never offered.
        /// </summary>
        private bool IsValidViewType(View v)
        {
            switch (v.ViewType)
            {
                case ViewType.FloorPlan:
                case ViewType.CeilingPlan:
                case ViewType.Elevation:
                case ViewType.Section:
                case ViewType.ThreeD:
                case ViewType.DrawingSheet:
                case ViewType.DraftingView:
                case ViewType.EngineeringPlan:
                case ViewType.AreaPlan:
                case ViewType.Detail:
                case ViewType.ColumnSchedule:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Filter ids that do not resolve to a FilterElement are dropped. Each kept model takes its
        /// visibility and overrides from this template.
        /// </summary>
        private List<FilterModel> GetFilterModels(View viewTemplate)
        {
            var revitDoc = viewTemplate.Document;
            var filterModels = new List<FilterModel>();
            foreach (ElementId elementId in viewTemplate.GetFilters())
            {
                if (revitDoc.GetElement(elementId) is FilterElement filterElement)
                {
                    filterModels.Add(new FilterModel(filterElement, viewTemplate));
                }
            }

            return filterModels;
        }
    }

    #endregion
}
