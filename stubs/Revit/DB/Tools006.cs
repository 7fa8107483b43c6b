/*
 * Stand-in for the Revit API: the members that the 006 tools (QTO, TextMasker, ActivateView,
 * SelectBySystem) call. The model file gives no geometry, so an element's material quantities are
 * its computed area and volume when one of its (or its type's) material parameters names the
 * material.
 */
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public double GetMaterialArea(ElementId materialId, bool usePaintMaterial)
        {
            return UsesMaterial(materialId) ? ComputedValue(BuiltInParameter.HOST_AREA_COMPUTED) : 0.0;
        }

        public double GetMaterialVolume(ElementId materialId)
        {
            return UsesMaterial(materialId) ? ComputedValue(BuiltInParameter.HOST_VOLUME_COMPUTED) : 0.0;
        }

        private bool UsesMaterial(ElementId materialId)
        {
            var type = Document == null ? null : Document.GetElement(TypeId);
            return _parameters.Concat(type == null ? Enumerable.Empty<Parameter>() : type._parameters)
                .Any(p => p.StorageType == StorageType.ElementId && p.AsElementId() == materialId);
        }

        private double ComputedValue(BuiltInParameter parameter)
        {
            var p = get_Parameter(parameter);
            return p == null ? 0.0 : p.AsDouble();
        }
    }
}
