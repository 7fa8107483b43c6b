/*
 * Plain X, Y, Z triple that FamilyProcessModel uses for its insertion point and normal.
 */
using Autodesk.Revit.DB;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Library.Models
{   
    internal class PointModel
    {
        internal PointModel()
        {            
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
