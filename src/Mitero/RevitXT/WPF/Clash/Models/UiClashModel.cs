/*
 * The clash form's choices: the marker family ("orb") to place, how other instances are shown,
 * and what is done with the clash elements (section box with its offset, selection, zoom).
 */
namespace Mitero.RevitXT.WPF.Clash.Models
{
    public class UiClashModel
    {
        public string SelectedOrb { get; set; }

        public UiClashModelVisibilitySetting VisibilitySetting { get; set; }

        public bool ApplySectionBox { get; set; }

        public double SectionBoxOffset { get; set; }

        public bool SelectClashElements { get; set; }

        public bool ZoomClashElements { get; set; }
    }
}
