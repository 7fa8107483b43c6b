/*
 * An element to turn into an assembly (version 2): as AssemblyCreateModel, and the members can
 * also take the elements of chosen categories that lie inside the element's bounding box
 * grown by an offset.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Mitero.RevitXT.View.Models
{
    internal class AssemblyCreateModel2 : AssemblyCreateModel
    {
        public AssemblyCreateModel2(UIApplication uiapp, Element element) : base(uiapp, element)
        {
        }

        public ICollection<ElementId> GetIdCollection(bool includeHosted, bool includeBoundingBox, List<int> includedCategories, double offset)
        {
            ICollection<ElementId> ids = GetIdCollection(includeHosted);
            BoundingBoxXYZ bb = RvtElement.get_BoundingBox(null);
            if (includeBoundingBox && includedCategories != null && bb != null)
            {
                XYZ min = bb.Min - new XYZ(offset, offset, offset);
                XYZ max = bb.Max + new XYZ(offset, offset, offset);
                foreach (Element e in new FilteredElementCollector(RvtElement.Document).WhereElementIsNotElementType())
                {
                    BoundingBoxXYZ ebb = e.get_BoundingBox(null);
                    if (e.Category == null || ebb == null || ids.Contains(e.Id) || !includedCategories.Contains(e.Category.GetHashCode()))
                        continue;
                    if (ebb.Min.X >= min.X && ebb.Min.Y >= min.Y && ebb.Min.Z >= min.Z && ebb.Max.X <= max.X && ebb.Max.Y <= max.Y && ebb.Max.Z <= max.Z)
                        ids.Add(e.Id);
                }
            }
            return ids;
        }
    }
}
