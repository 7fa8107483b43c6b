using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Properties
{
    public class LegendComponentInstance : IRevitObject
    {
        public bool IsInitialized { get; set; }

        public FamilyInstance Entity { get; set; }

        public LegendComponentInstance(Element e)
        {
            if (e != null && e.IsCategory(BuiltInCategory.OST_Windows))
            {
                Entity = e as FamilyInstance;
                IsInitialized = Entity != null;
            }
        }

        public static readonly BuiltInParameter pType = BuiltInParameter.LEGEND_COMPONENT;
        public static readonly BuiltInParameter pViewDirection = BuiltInParameter.LEGEND_COMPONENT_VIEW;
    }
}
