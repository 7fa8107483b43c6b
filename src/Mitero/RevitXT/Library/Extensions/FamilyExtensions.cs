/*
 * Extension helpers that read family data and room placement from Revit elements. Parameter and
 * category lookups accept either a Family or an ElementType, and return an empty list or null for
 * anything else. Symbol lookups step through a family's symbols by position or by name, and
 * ActivateSymbol activates a symbol that is not yet active. The room and space getters share one
 * phase rule: they query only FamilyInstance elements, at the phase in which the instance was
 * created, and skip instances created and demolished in the same phase. GetRoomAny chains three of
 * these getters as fallbacks.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Mitero.Library.Extensions;
using System.Collections.Generic;

namespace Mitero.RevitXT.Library.Extensions
{
    static class FamilyExtensions
    {
        /// <summary>
        /// For a Family, the parameters come only from its first symbol, because the loop breaks
        /// after one pass. A family without symbols yields an empty list, and so does any element
        /// that is neither a Family nor an ElementType.
        /// </summary>
        public static List<Autodesk.Revit.DB.Parameter> GetFamilyParameters(this Autodesk.Revit.DB.Element element)
        {
            var result = new List<Autodesk.Revit.DB.Parameter>();

            if (element is Autodesk.Revit.DB.Family fam)
            {
                foreach (var s in fam.GetFamilySymbols())
                {
                    var val = s.GetVisibleParameters();
                    foreach (var p in val)
                    {
                        result.Add(p);
                    }

                    break;
                }
            }
            else if (element is ElementType elType)
            {
                var val = elType.GetVisibleParameters();
                foreach (var p in val)
                {
                    result.Add(p);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null for elements that are neither a Family nor an ElementType, such as placed
        /// instances.
        /// </summary>
        public static Category GetFamilyCategory(this Autodesk.Revit.DB.Element element)
        {
            if (element is Autodesk.Revit.DB.Family fam)
            {
                return fam.Category;
            }
            else if (element is ElementType et)
            {
                return et.Category;
            }

            return null;
        }

        /// <summary>
        /// Does nothing for a null or already active symbol. Activation changes the document, so
        /// the Revit API needs an open transaction here. Regeneration follows at once so the change
        /// is reflected before the caller places instances of the symbol.
        /// </summary>
        public static void ActivateSymbol(this FamilySymbol symbol)
        {
            if (symbol != null)
            {
                if (!symbol.IsActive)
                {
                    symbol.Activate();
                    symbol.Document.Regenerate();
                }
            }
        }

        /// <summary>
        /// The index is zero-based in enumeration order: index 2 returns the third symbol. A
        /// negative index, or one past the last symbol, returns null.
        /// </summary>
        public static FamilySymbol GetFamilySymbol(this Autodesk.Revit.DB.Family family, int index)
        {
            int i = 0;
            foreach (FamilySymbol fs in family.GetFamilySymbols())
            {
                if (i == index)
                {
                    return fs;
                }
                i++;
            }

            return null;
        }

        public static FamilySymbol GetFamilySymbol(this Autodesk.Revit.DB.Family family, string name)
        {

            // Returns the first symbol whose name matches by IsEqualTo, or null when none does.
            foreach (FamilySymbol fs in family.GetFamilySymbols())
            {
                if (fs.Name.IsEqualTo(name))
                {
                    return fs;
                }
            }

            return null;
        }

        public static Room GetFromRoom(this Autodesk.Revit.DB.Element element)
        {
            Room result = null;
            var doc = element.Document;

            if (element is FamilyInstance fi)
            {
                var createdPhaseId = fi.GetCreatedPhaseId(doc);
                var demolishedPhaseId = fi.GetDemolishedPhaseId(doc);

                // The room is looked up in the phase the instance was created in. Without a
                // created phase, or when it has the same id as the demolished phase, the result
                // stays null.
                if (createdPhaseId != null)
                {
                    if (demolishedPhaseId == null || createdPhaseId.Id != demolishedPhaseId.Id)
                    {
                        result = fi.get_FromRoom(createdPhaseId);
                    }
                }
            }

            return result;
        }
        public static Room GetToRoom(this Autodesk.Revit.DB.Element element)
        {
            Room result = null;
            var doc = element.Document;

            if (element is FamilyInstance fi)
            {
                var createdPhaseId = fi.GetCreatedPhaseId(doc);
                var demolishedPhaseId = fi.GetDemolishedPhaseId(doc);

                if (createdPhaseId != null)
                {
                    if (demolishedPhaseId == null || createdPhaseId.Id != demolishedPhaseId.Id)
                    {
                        result = fi.get_ToRoom(createdPhaseId);
                    }
                }
            }

            return result;
        }
        public static Room GetRoom(this Autodesk.Revit.DB.Element element)
        {
            return element.GetRoom(false);
        }
        public static Room GetRoom(this Autodesk.Revit.DB.Element element, bool checkSystemFamilies)
        {
            Room result = null;
            var doc = element.Document;

            if (element is FamilyInstance fi)
            {
                var createdPhaseId = fi.GetCreatedPhaseId(doc);
                var demolishedPhaseId = fi.GetDemolishedPhaseId(doc);

                if (createdPhaseId != null)
                {
                    if (demolishedPhaseId == null || createdPhaseId.Id != demolishedPhaseId.Id)
                    {
                        result = fi.get_Room(createdPhaseId);
                    }
                }
            }

            return result;
        }
        public static Room GetRoomAny(this Autodesk.Revit.DB.Element element)
        {
            // Tries the instance's own room first, then the from room, then the to room, and
            // returns the first non-null one. Elements that are not family instances get null from
            // all three.
            Room result = GetRoom(element);
            if (result == null)
                result = GetFromRoom(element);
            if (result == null)
                result = GetToRoom(element);

            return result;
        }
        public static Space GetSpace(this Autodesk.Revit.DB.Element element)
        {
            Space result = null;
            var doc = element.Document;

            if (element is FamilyInstance fi)
            {
                var createdPhaseId = fi.GetCreatedPhaseId(doc);
                var demolishedPhaseId = fi.GetDemolishedPhaseId(doc);

                if (createdPhaseId != null)
                {
                    // Applies the same created/demolished phase rule as the room getters, here to
                    // MEP spaces.
                    if (demolishedPhaseId == null || createdPhaseId.Id != demolishedPhaseId.Id)
                    {
                        result = fi.get_Space(createdPhaseId);
                    }
                }
            }

            return result;
        }

    }
}
