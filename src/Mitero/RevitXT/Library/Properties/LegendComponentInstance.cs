/*
 * Wraps an element only when it is in the legend components category; a null element or any other
 * element leaves Entity null and IsInitialized false. The static fields name the built-in
 * parameters for the component's type and its view.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Properties
{
    public class LegendComponentInstance : IRevitObject
    {
        public bool IsInitialized { get; set; }

        public Element Entity { get; set; }

        public LegendComponentInstance(Element e)
        {
            if (e != null && e.IsCategory(BuiltInCategory.OST_LegendComponents))
            {
                Entity = e;
                IsInitialized = true;
            }
        }

        public static readonly BuiltInParameter pType = BuiltInParameter.LEGEND_COMPONENT;
        public static readonly BuiltInParameter pViewDirection = BuiltInParameter.LEGEND_COMPONENT_VIEW;
    }
}
