/*
 * Names the four selection actions: elements without tags, elements with tags, tags without a
 * host, and tagged elements together with their tags; SelectWOTags is zero, the default.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.WPF.TagQa.Models;

namespace Mitero.RevitXT.WPF.TagQa.Controllers
{
    internal enum TagQaQcActionE
    {
        SelectWOTags,
        SelectWTags,
        SelectWOHost,
        SelectWTagsAndTags
    }
}
