/*
 * A revision of the project, and the comment its clouds get.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXTW.WPF.SelectedRevisionTool.Models
{
    internal class RevisionModel
    {
        public RevisionModel(Revision revision)
        {
            RvtElement = revision;
            RevisionComment = string.Empty;
        }

        public Revision RvtElement { get; set; }

        public string RevisionComment { get; set; }

        public override string ToString()
        {
            return RvtElement.Name;
        }
    }
}
