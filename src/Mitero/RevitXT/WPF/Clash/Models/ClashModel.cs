/*
 * One clash of a clash report: where it is, its name and test, whom it is assigned to and its
 * status. A clash marker placed at ClashPoint carries these values.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.WPF.Clash.Models
{
    public class ClashModel
    {
        public XYZ ClashPoint { get; set; }

        public string ClashName { get; set; }

        public string TestName { get; set; }

        public string AssignedTo { get; set; }

        public string Status { get; set; }
    }
}
