/*
 * Checks the licence, then shows the view lookup dialog modally over the host window and, only if
 * the user confirms, asks the controller to switch the active view before cleaning it up. The
 * controller is built first and handed to the form, so both share one selection and one settings
 * object. Any exception ends the command as failed, with the exception's message returned to the
 * host.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.WPF.ActivateView.Controllers;
using System.Reflection;
using System;
using Mitero.RevitXT.WPF.ActivateView;

// ReSharper disable once CheckNamespace
namespace Mitero.RevitXT.WPF.ActivateView
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]

    internal class ActivateViewCommand : IExternalCommand
    {
        public Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            // Without a licence nothing is read from the document and the host shows the licence
            // message.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            var uiApp = commandData.Application;
            var doc = uiApp.ActiveUIDocument.Document;
           
            // The host process window handle owns the dialog, so it stays modal over the host.
            var handler = ProcessFocus.GetCurrentProcessHandle();
            try
            {
                var controller = new ActivateViewController(uiApp);

                // Closing with Close or Escape gives Cancel, so the active view is left unchanged.
                if (ShowForm(controller, handler) == System.Windows.Forms.DialogResult.OK)
                {
                    controller.Execute();
                }
                controller.Cleanup();
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// Apart from Execute, as the form's WPF preview host does not load under Mono and would
        /// fail Execute before its licence check.
        /// </summary>
        private static System.Windows.Forms.DialogResult ShowForm(ActivateViewController controller, WindowHandle handler)
        {
            var form = new ActivateViewForm
            {
                Controller = controller
            };
            form.ShowDialog(handler);
            return form.DialogResult;
        }
    }
}
