using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Mitero.Library;
using Mitero.RevitXT.Library;
using static Mitero.Library.ProcessFocus;
using static Mitero.Library.Extensions.StringExtensions;

namespace Mitero.RevitXT.Family
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    internal class ReMarkCommand : IExternalCommand
    {
        // ExternalCommand
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            Document doc = commandData.Application.ActiveUIDocument.Document;
            WindowHandle hWndRevit = GetCurrentProcessHandle();

            using (Transaction transaction = new Transaction(commandData.Application.ActiveUIDocument.Document))
            {
                transaction.Start($"ReMarkCommand");

                transaction.Commit();
                return Result.Succeeded;
            }
        }
    }
}
