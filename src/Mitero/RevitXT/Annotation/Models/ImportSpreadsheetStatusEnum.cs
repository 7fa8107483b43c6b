/*
 * Names the four statuses an imported spreadsheet entry can carry, with None as zero.
 */
using Mitero.RevitXT.Library.Data;

namespace Mitero.RevitXT.Annotation.Models
{
    public enum ImportSpreadsheetStatusEnum
    {
        None,
        New,
        Reload,
        Unload
    }
}
