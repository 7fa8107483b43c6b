/*
 * Revit external command that opens QrCodeForm for the selected drawing sheets inside one manual
 * transaction. It stops with Failed when Msg.License is false, then builds a QrCodeController,
 * which reads the selection. The dialog is shown only when the controller is initialized, and the
 * transaction is committed after the dialog closes and Cleanup runs, or rolled back otherwise. Any
 * exception rolls back and is reported through message.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.WPF.QrCodeTool.Controllers;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Mitero.RevitXT.WPF.QrCodeTool
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]

    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedMember.Local")]
    internal class QrCodeCommand : IExternalCommand
    {

        #region IExternalCommand Members
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (Msg.License == false)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            UIApplication uiApp = commandData.Application;
            Document doc = uiApp.ActiveUIDocument.Document;

            // The Revit main window handle becomes the dialog owner so the modal form stays in
            // front of it.
            WindowHandle hMainWindow = ProcessFocus.GetCurrentProcessHandle();
            using (Transaction tr = new Transaction(doc))
            {
                tr.Start(Msg.ProductName + @": Empty Command");

                try
                {
                    QrCodeController controller = new QrCodeController(uiApp);
                    var main = new QrCodeForm();

                    // IsInitialized is false when no sheet was selected; the transaction is then
                    // rolled back and the command still returns Succeeded without showing the
                    // form.
                    if (controller.IsInitialized)
                    {
                        main.Controller = controller;

                        main.ShowDialog(hMainWindow);

                        // Cleanup runs only after ShowDialog returns, and the commit follows it,
                        // so whatever the dialog changed is kept as one undo step.
                        controller.Cleanup();

                        tr.Commit();
                    }
                    else
                    {
                        tr.RollBack();
                    }
                }
                catch (Exception e)
                {
                    tr.RollBack();
                    message = e.Message;
                    return Result.Failed;
                }
            }
            return Result.Succeeded;
        }
        #endregion

        private bool ElementPasses(string el, IList<ScheduleFilter> filters)
        {
            bool accepted = true;
            foreach (ScheduleFilter filter in filters)
            {

                switch (filter.FilterType)
                {
                    case ScheduleFilterType.Equal:
                        break;
                    case ScheduleFilterType.GreaterThan:
                        break;
                    case ScheduleFilterType.GreaterThanOrEqual:
                        break;
                    case ScheduleFilterType.HasValue:
                        break;
                    case ScheduleFilterType.HasNoValue:
                        break;
                    case ScheduleFilterType.LessThan:
                        break;
                    case ScheduleFilterType.LessThanOrEqual:
                        break;
                    case ScheduleFilterType.NotEqual:
                        break;
                    case ScheduleFilterType.BeginsWith:
                        break;
                    case ScheduleFilterType.Contains:
                        break;
                    case ScheduleFilterType.EndsWith:
                        break;
                    case ScheduleFilterType.NotBeginsWith:
                        break;
                    case ScheduleFilterType.NotContains:
                        break;
                    case ScheduleFilterType.NotEndsWith:
                        break;
                    default:
                        accepted = false;
                        break;
                }

            }

            return accepted;
        }
    }
}
