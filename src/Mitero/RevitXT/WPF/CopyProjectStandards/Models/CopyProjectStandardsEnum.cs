/*
 * Standard categories to copy, numbered 0 to 4 from Details through Schedules.
 */
namespace Mitero.RevitXT.WPF.CopyProjectStandards.Models
{
    //this enum defines the order you want the standards selected in
    internal enum CopyProjectStandardsEnum
    {
        Details,
        ViewTemplates,
        Materials,
        Legends,
        Schedules
    }
}
