/*
 * Builds a lookup from each view placed on a sheet to the ids of the elements collected in that
 * view. CreateViewDictionary walks every sheet instance and passes its placed view ids to AddView.
 * AddView fills the static dictionary, skipping views it already holds. Because the dictionary is
 * static, every instance of the service shares it.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Mitero.LANROVIA.RevitTools.Common.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.LANROVIA.RevitTools.Service.ListSheetsContainingElementDomain
{
    public class ListSheetsContainingElementService : BaseService
    {
        /// <summary>
        /// Keyed by view id, with each value holding the ids of the elements collected in that
        /// view. It is shared by all instances because it is static.
        /// </summary>
        private static Dictionary<ElementId, HashSet<ElementId>> AllElementsInViewDic;

        public ListSheetsContainingElementService(ExternalCommandData commandData) : base(commandData)
        {
        }

        private void CreateViewDictionary()
        {
            try
            {
                // WhereElementIsNotElementType keeps only sheet instances. Each sheet is then
                // asked for its placed views.
                var sheets = new FilteredElementCollector(RevitDoc)
                    .WhereElementIsNotElementType()
                    .OfClass(typeof(ViewSheet))
                    .Cast<ViewSheet>().ToList();

                foreach (ViewSheet vs in sheets)
                {
                    var viewIdsOnSheet = vs.GetAllPlacedViews().ToList();
                    AddView(viewIdsOnSheet);
                }
            }
            catch (Exception)
            {
                // Rethrows the same exception object, so the caller gets the original stack trace.
                throw;
            }
        }

        private void AddView(List<ElementId> viewIds)
        {
            try
            {
                foreach (ElementId vId in viewIds)
                {
                    // This check prevents Add from throwing on a key that already exists. It also
                    // lets repeated calls skip views that were collected earlier.
                    if (!AllElementsInViewDic.ContainsKey(vId))
                    {
                        // A collector scoped to a view id returns only the elements in that view,
                        // not the whole model.
                        var elementIds = new FilteredElementCollector(RevitDoc, vId)
                            .ToElementIds();
                        var objectIdsInView = new HashSet<ElementId>(elementIds);

                        AllElementsInViewDic.Add(vId, objectIdsInView);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

    }
}
