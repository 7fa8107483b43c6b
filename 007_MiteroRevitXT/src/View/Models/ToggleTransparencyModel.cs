using Autodesk.Revit.DB;

namespace Mitero.RevitXT.View.Models
{
    // An element whose transparency is toggled.
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class ToggleTransparencyModel
    {
        public Element RvtElement { get; set; }
    }
}
