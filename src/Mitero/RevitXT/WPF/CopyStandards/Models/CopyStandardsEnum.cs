/*
 * Same five categories and numbering as CopyProjectStandardsEnum, in its own namespace.
 */
namespace Mitero.RevitXT.WPF.CopyStandards.Models
{
    //this enum defines the order you want the standards selected in
    internal enum CopyStandardsEnum
    {
        Details,
        ViewTemplates,
        Materials,
        Legends,
        Schedules
    }
}
