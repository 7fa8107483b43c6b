/*
 * Runs as a Revit external command that checks the license, then opens one manual transaction on
 * the active document. Inside it, a NewController and a NewForm are created and the form is given
 * the controller; the controller's Execute and then Cleanup run before the commit. Any exception
 * rolls the transaction back and returns a failed result, with the exception text in message.
 */
using System;
using System.Diagnostics;
using System.Reflection;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.View.AssemblyAdd.Controllers;

namespace Mitero.RevitXT.View.AssemblyAdd
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    class NewCommand : IExternalCommand
    {
        //  Required methods //
        #region External Command Execute
        public Result Execute(ExternalCommandData commandData,
                              ref string message,
                              ElementSet elements)
        {
            // Without a license the command returns before any transaction is opened, so the
            // document is not touched.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            UIApplication uiApp = commandData.Application;
            Document doc = uiApp.ActiveUIDocument.Document;

            WindowHandle currentProcess = ProcessFocus.GetCurrentProcessHandle();
            using (Transaction transaction = new(doc))
            {
                transaction.Start(Msg.ProductName + ": Empty Command");
                try
                {
                    NewController controller = new(uiApp);
                    NewForm dialog = new();
                    dialog.Controller = controller;
                    // Execute and Cleanup share this one transaction, so any document changes from
                    // either step are committed or rolled back together.
                    controller.Execute();
                    controller.Cleanup();
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // RollBack discards every change made since Start, and the exception text goes
                    // back to Revit through the message parameter.
                    transaction.RollBack();
                    message = ex.Message;
                    return Result.Failed;
                }
            }

            return Result.Succeeded;
        }
        #endregion
    }
}
