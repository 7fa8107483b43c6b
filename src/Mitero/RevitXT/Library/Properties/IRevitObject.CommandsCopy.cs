/*
 * Declares a single settable flag that marks whether an object is initialized.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Properties
{
    public interface IRevitObject
    {
        bool IsInitialized { get; set; }
    }
}
