/*
 * Visibility choices for instances during clash review: hide them, make them transparent, or keep
 * them visible.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.WPF.Clash.Models
{
    public enum UiClashModelVisibilitySetting
    {
        HideInstances,
        MakeTransparent,
        KeepVisible
    }
}
