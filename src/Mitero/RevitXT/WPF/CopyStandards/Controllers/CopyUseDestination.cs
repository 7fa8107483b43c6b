/*
 * Answers Revit's question about types of the same name met while copying standards: keep the
 * destination's types when the user asked for it, else cancel the copy.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.WPF.CopyStandards.Controllers
{
    internal class CopyUseDestination : IDuplicateTypeNamesHandler
    {
        private readonly bool _useDestination;

        public CopyUseDestination(bool useDestination)
        {
            _useDestination = useDestination;
        }

        public DuplicateTypeAction OnDuplicateTypeNamesFound(DuplicateTypeNamesHandlerArgs args)
        {
            return _useDestination ? DuplicateTypeAction.UseDestinationTypes : DuplicateTypeAction.Abort;
        }
    }
}
