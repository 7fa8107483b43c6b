/*
 * A Revit external command that, once the license check passes, has a QtoController read its data
 * from the active document and shows QtoForm modally, owned by the current process's window
 * handle. All of this happens inside one manual transaction, which commits after the dialog
 * closes. On any exception the transaction is rolled back and the exception's text becomes the
 * failure message.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.WPF.QTO.Controllers;

namespace Mitero.RevitXT.WPF.QTO
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Regeneration( RegenerationOption.Manual )]
    [Transaction( TransactionMode.Manual )]
    internal class QtoCommand : IExternalCommand
    {
        public Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements )
        {
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            UIApplication uiapp = commandData.Application;
            Document doc = uiapp.ActiveUIDocument.Document;

            WindowHandle hwndMain = ProcessFocus.GetCurrentProcessHandle();

            // The transaction is started before the dialog opens, so every change the controller
            // makes while the form is open falls into this single transaction.
            using(MyTransaction transaction = new MyTransaction(doc))
            {
                transaction.Start( Msg.ProductName + ": Empty Command" );

                try
                {
                    var controller = new QtoController(uiapp);
                    controller.ReadData();
                    using (QtoForm form = new QtoForm { Controller = controller })
                    {
                        try
                        {
                            form.ShowDialog(hwndMain);
                        }
                        finally
                        {
                            // Cleanup sits in finally, so it runs even when ShowDialog throws, and
                            // it runs before the commit or the rollback.
                            controller.Cleanup();
                        }
                    }

                    transaction.Commit();
                }
                catch(Exception ex)
                {
                    transaction.RollBack();
                    message = ex.Message;

                    return Result.Failed;
                }
            }

            return Result.Succeeded;
        }
    }
}
