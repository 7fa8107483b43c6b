/*
 * Holds a Revit element together with a distance value; both can be replaced after construction
 * through public setters.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.View.Models
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class DepthOverrideModel
    {
        public Element RvtElement { get; set; }
        public double Distance { get; set; }
        /// <summary>
        /// Stores both arguments exactly as given, without rejecting a null element.
        /// </summary>
        public DepthOverrideModel(Element elem, double distance)
        {
            RvtElement = elem;
            Distance = distance;
        }
    }
}
