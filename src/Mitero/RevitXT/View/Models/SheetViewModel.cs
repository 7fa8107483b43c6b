/*
 * Declares an empty model under opt-in JSON serialization, so Newtonsoft.Json writes it as an
 * empty object.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class SheetViewModel
    {
        public SheetViewModel()
        {
        }
    }
}
