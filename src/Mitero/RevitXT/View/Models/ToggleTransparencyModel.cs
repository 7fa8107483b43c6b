namespace Mitero.RevitXT.View.Models
{
    // An element whose transparency is toggled (the controller keeps the list, no member is read yet).
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class ToggleTransparencyModel
    {
    }
}
