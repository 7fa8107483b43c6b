/*
 * Wraps a Revit family element and marks it initialized only when the family is in the Windows
 * category.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Library.Properties
{
    public class WindowFamily
    {
        public bool IsInitialized { get; set; }

        public Autodesk.Revit.DB.Family Entity { get; set; }

        /// <summary>
        /// FamilyCategory is the category of the family's contents, read here instead of the family
        /// element's own Category.
        /// </summary>
        public string CategoryName => Entity.FamilyCategory.Name;

        public string FamilyName => Entity.Name;

        public WindowFamily(Element e)
        {
            if (e != null)
            {
                Entity = e as Autodesk.Revit.DB.Family;

                if (Entity.IsCategory(BuiltInCategory.OST_Windows))
                {
                    IsInitialized = Entity != null;
                }
            }
        }
    }
}
