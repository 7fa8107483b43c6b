/*
 * Wraps an element when it is a Revit Material, and IsInitialized reports whether the cast
 * succeeded. FamilyName is the material's name, and both name properties need Entity to be set.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Properties
{
    public class Material
    {
        public bool IsInitialized { get; set; }

        public Autodesk.Revit.DB.Material Entity { get; set; }

        public string CategoryName => Entity.Category.Name;

        public string FamilyName => Entity.Name;

        public Material(Element e)
        {
            if (e != null)
            {
                Entity = e as Autodesk.Revit.DB.Material;
                IsInitialized = Entity != null;
            }
        }
        public static readonly BuiltInParameter pDescription = BuiltInParameter.ALL_MODEL_DESCRIPTION;
    }
}
