/*
 * Wraps a Revit element as a family, and marks the wrapper initialized only when the element is
 * non-null and really is a Revit family.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Properties
{
    public class Family : IRevitObject
    {
        public bool IsInitialized { get; set; }

        public Autodesk.Revit.DB.Family Entity { get; set; }

        public Family(Element e)
        {
            if (e != null)
            {
                Entity = e as Autodesk.Revit.DB.Family;
                // A non-family element casts to null, so IsInitialized stays false.
                IsInitialized = Entity != null;
            }
        }

        ~Family()
        {
            if (IsInitialized)
                Entity = null;
        }
    }
}
