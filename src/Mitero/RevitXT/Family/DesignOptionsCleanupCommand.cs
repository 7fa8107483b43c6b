/*
 * Runs the design-options cleanup. A LineCleanupController is created for the DesignOptions
 * cleanup kind, reached through the static using of CleanupEnum, and fills itself with ReadData.
 * The controller is handed to CleanupForm through LineController, and only an OK result leads to
 * controller.Execute. Everything runs inside one transaction that is committed on normal return
 * and rolled back on any exception, whose message goes back to Revit.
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
using Mitero.Library.Forms;
using static Mitero.Library.Locale;
using static Mitero.Library.ProcessFocus;
using static Mitero.Library.Extensions.StringExtensions;
using static Mitero.RevitXT.Family.Models.CleanupEnum;

namespace Mitero.RevitXT.Family
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    internal class DesignOptionsCleanupCommand : IExternalCommand
    {
        // ExternalCommand
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // A missing license ends the command with Failed before any transaction is opened.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            UIApplication uiApplication = commandData.Application;
            using (MyTransaction transaction = new MyTransaction(uiApplication.ActiveUIDocument.Document))
            {
                transaction.Start($"{Msg.ProductName}{"ViewTemplateCleanupCommand"}");
                try
                {
                    // Controller
                    LineCleanupController controller = new LineCleanupController(uiApplication, DesignOptions);
                    controller.ReadData();

                    // Form
                    var form = new CleanupForm { Text = _T("Design Options Cleanup"), LineController = controller };
                    // The dialog's owner is the window handle the controller exposes rather than
                    // one fetched in this method.
                    var result = form.ShowDialog((IWin32Window)controller.HWndRevit);
                    if (result == DialogResult.OK)
                        controller.Execute();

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
