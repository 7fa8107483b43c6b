/*
 * Shows the family export dialog for the active document inside one transaction. ExportForm
 * receives the UIApplication and is shown modal to the Revit window. The command commits once the
 * dialog closes, however it was closed, and rolls back on any exception, returning its message to
 * Revit. The Journaling attribute set to NoCommandData keeps the command's data map out of the
 * Revit journal.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library;
using Mitero.Library.Forms;
using Mitero.RevitXT.Family.Controllers;
using Mitero.Library;
using static Mitero.Library.ProcessFocus;
using static Mitero.Library.Extensions.StringExtensions;

namespace Mitero.RevitXT.Family
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class ExportCommand : IExternalCommand
    {
        /// <summary>
        /// ExternalCommand
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The license check comes first and does not use commandData.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            // commandData is dereferenced just below, so a null argument stops here with
            // ArgumentNullException instead of a NullReferenceException.
            if (commandData == null)
                throw new ArgumentNullException("commandData");

            Document doc = commandData.Application.ActiveUIDocument.Document;
            WindowHandle hWndRevit = GetCurrentProcessHandle();

            using (MyTransaction transaction = new MyTransaction(doc))
            {
                transaction.Start($"{Msg.ProductName}{": Export Families"}");
                try
                {
                    // Form
                    var form = new ExportForm(commandData.Application);
                    // Commit follows whatever result the dialog returns.
                    form.ShowDialog((IWin32Window)hWndRevit);

                    transaction.Commit();
                    return Result.Succeeded;
                }
                catch (Exception e)
                {
                    transaction.RollBack();
                    message = e.Message;
                    return Result.Failed;
                }
            }
        }
    }
}
