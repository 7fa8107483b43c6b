/*
 * Holds two Revit elements and flips which one takes precedence in their geometry join. Nothing
 * happens unless both elements are set. Any exception from the Revit call is swallowed, so callers
 * get no signal whether the order actually changed.
 */
using System.Reflection;
using System.Runtime.CompilerServices;

using Autodesk.Revit.DB;

using Mitero.Licensing;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

using Newtonsoft.Json;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.Geometry.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    class ElementPairModel
    {
        public ElementPairModel()
        {

        }

        public Element Element1 { get; set; }
        public Element Element2 { get; set; }

        internal void SwitchJoinOrder(Document Doc)
        {
            if (Element1 != null && Element2 != null)
            {
                // Failures are ignored so that one bad pair does not stop the caller.
                try
                {
                    JoinGeometryUtils.SwitchJoinOrder(Doc, Element1, Element2);
                }
                catch
                {
                    // do nothing
                }
            }
        }

    }
}
