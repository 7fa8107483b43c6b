/*
 * Names seven kinds of document content a cleanup can target, from line and fill patterns to
 * design options and links.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Properties;

namespace Mitero.RevitXT.Family.Models
{
    internal enum CleanupEnum
    {
        LinePattern,
        LineType,
        FillPattern,
        TextNoteType,
        ViewTemplate,
        DesignOptions,
        RevitLinks
    }
}
