/*
 * Service form of the filter copy. Callers list the view templates and their filters, list the
 * project views, and then apply a chosen set of filters to chosen views. Each filter is captured
 * as a FilterModel with the visibility and overrides it has in its template. ApplyFilters writes
 * all changes in one transaction and turns the commit status into a command Result. How each view
 * takes the filters is decided by ViewInfo.ApplyFilters.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.Common.Services;
using Mitero.LANROVIA.RevitTools.Common.Utils;
using Mitero.LANROVIA.ViewFilterPropagator.PropagateFiltersDomain;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.LANROVIA.ViewFilterPropagator
{
    public class FilterPropagatorService : BaseService
    {
        public FilterPropagatorService(ExternalCommandData commandData) : base(commandData)
        {
        }

        /// <summary>
        /// Lazy query that keeps only views flagged as templates and wraps each one in a ViewInfo.
        /// </summary>
        public IEnumerable<ViewInfo> GetAllViewTemplates()
        {
            return new FilteredElementCollector(RevitDoc)
                .OfClass(typeof(View))
                .Cast<View>()
                .Where(v => v.IsTemplate == true)
                .Select(v => new ViewInfo(v));
        }

        public IEnumerable<FilterModel> GetFilters(ViewInfo viewTemplate)
        {
            return GetFilterModels(viewTemplate.View);
        }

        /// <summary>
        /// Filters only by view type, so templates of an accepted type are returned as well.
        /// </summary>
        public IEnumerable<ViewInfo> GetProjectViews()
        {
            return new FilteredElementCollector(RevitDoc)
                            .OfClass(typeof(View))
                            .Cast<View>()
                            .Where(v => IsValidViewType(v))
                            .Select(v => new ViewInfo(v));
        }



        /// <summary>
        /// Exceptions inside ViewInfo.ApplyFilters are caught there, so the outcome rests on the
        /// commit status alone: Succeeded only when the transaction reports Committed.
        /// </summary>
        public Result ApplyFilters(List<FilterModel> selectedFilters, List<ViewInfo> selectedViews)
        {
            using (Transaction transaction = new Transaction(RevitDoc, "Copy View Filters"))
            {
                transaction.Start();
                foreach (var selectedView in selectedViews)
                {
                    selectedView.ApplyFilters(selectedFilters);
                }

                var commitStatus = transaction.Commit();
                if(commitStatus == TransactionStatus.Committed)
                    return Result.Succeeded;
               
                return Result.Failed;
            }
        }

        /// <summary>
        /// Allows exactly eleven view types. Every other type is rejected, including every schedule
        /// type except ColumnSchedule.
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

        private List<FilterModel> GetFilterModels(View viewTemplate)
        {
            var revitDoc = viewTemplate.Document;
            var filterModels = new List<FilterModel>();
            foreach (ElementId elementId in viewTemplate.GetFilters())
            {
                // Filter ids that do not resolve to a FilterElement are skipped, so the list may
                // be shorter than GetFilters.
                if (revitDoc.GetElement(elementId) is FilterElement filterElement)
                {
                    // The model takes its visibility and overrides from this template, not from
                    // the filter element alone.
                    filterModels.Add(new FilterModel(filterElement, viewTemplate));
                }
            }

            return filterModels;
        }
    }
}
