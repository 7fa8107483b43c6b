/*
 * Lists the four letter-case styles a text conversion can choose from.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Annotation.Controllers
{
    internal enum TextCaseE
    {
        UpperCase,
        LowerCase,
        SentenceCase,
        TitleCase,
    }
}
