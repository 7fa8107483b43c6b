/*
 * Runs the fill-pattern cleanup. A LineCleanupController created for CleanupEnum.FillPattern
 * gathers its data with ReadData. A CleanupForm bound through LineController then shows that data
 * under a localized title, and an OK result makes the controller Execute. The form sits in a using
 * block, so it is disposed as soon as the dialog handling ends, before the transaction is
 * committed. Any exception rolls the transaction back and sends its message to Revit.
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
using Mitero.RevitXT.Family.Models;
using Mitero.Library;
using Mitero.Library.Forms;
using static Mitero.Library.Locale;
using static Mitero.Library.ProcessFocus;
using static Mitero.Library.Extensions.StringExtensions;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.Family
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    internal class FillPatternCleanupCommand : IExternalCommand
    {
        // ExternalCommand
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // A missing license returns Failed with the license message before the document is
            // opened for changes.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            UIApplication uiApplication = commandData.Application;
            using (MyTransaction transaction = new MyTransaction(uiApplication.ActiveUIDocument.Document))
            {
                transaction.Start($"{Msg.ProductName}: {"Line Pattern Cleanup"}");
                try
                {
                    // Controller
                    LineCleanupController controller = new LineCleanupController(uiApplication, CleanupEnum.FillPattern);
                    controller.ReadData();

                    // Form
                    using (var form = new CleanupForm { Text = _T("Fill Patterns"), LineController = controller })
                    {
                        // The owner window is the handle the controller exposes.
                        var result = form.ShowDialog((IWin32Window)controller.HWndRevit);
                        // Execute runs inside the using block, while the form has not yet been
                        // disposed.
                        if (result == DialogResult.OK)
                            controller.Execute();
                    }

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
