/*
 * Shows the OStCleanupForm bound to an OStCleanupController, then calls controller.Cleanup once
 * the form is disposed, whatever the dialog returned. It uses Revit's own Transaction class
 * directly. The transaction is started on the active document and committed after Cleanup. It is
 * rolled back if the form or Cleanup throws, with the exception message returned to Revit.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Family.Controllers;
using Mitero.Library;
using static Mitero.Library.Locale;
using static Mitero.Library.ProcessFocus;
using static Mitero.Library.Extensions.StringExtensions;

namespace Mitero.RevitXT.Family
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    internal class OStCleanupCommand : IExternalCommand
    {
        // ExternalCommand
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Without a license the command fails before any transaction.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            UIApplication uiApplication = commandData.Application;
            Document doc = uiApplication.ActiveUIDocument.Document;
            WindowHandle hWndRevit = GetCurrentProcessHandle();

            using (Transaction transaction = new Transaction(doc))
            {
                transaction.Start($"{Msg.ProductName}{": Empty Command"}");
                try
                {
                    // Controller
                    OStCleanupController controller = new OStCleanupController(uiApplication);

                    // Form
                    using (var form = new OStCleanupForm { Controller = controller })
                    {
                        var result = form.ShowDialog((IWin32Window)hWndRevit);
                    }
                    // Cleanup runs for every dialog result, including cancel.
                    controller.Cleanup();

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
