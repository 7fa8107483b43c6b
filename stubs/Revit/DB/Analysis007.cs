/*
 * Part of the Revit stand-in (not Revit): the members the 007 Analysis code calls. A group's
 * members are the document's elements whose GroupId is the group's id.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Group
    {
        public IList<ElementId> GetMemberIds() { return Document.All.Where(e => e.GroupId == Id).Select(e => e.Id).ToList(); }
    }
}
