/*
 * Runs the legend-copy dialog inside one manual transaction on the active document. A license
 * check comes first, then a controller is built from the UI application. Only if the controller
 * reports itself valid is the form shown modally, the controller cleaned up and the transaction
 * committed. An invalid controller returns Failed with a translated prompt, and any exception
 * rolls back and passes its message to Revit.
 */
using System;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.WPF.CopyLegend.Controllers;

namespace Mitero.RevitXT.WPF.CopyLegend
{
    [Obfuscation(ApplyToMembers = false, Feature = "renaming")]
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    internal class CopyLegendCommand : IExternalCommand
    {
        public Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            // The license is checked before any transaction starts, so an unlicensed run returns
            // Failed without touching the document.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            UIApplication uiApp = commandData.Application;
            Document doc = uiApp.ActiveUIDocument.Document;
            // The current process window handle is passed as the owner to ShowDialog below.
            WindowHandle hWn = ProcessFocus.GetCurrentProcessHandle();

            using (Transaction trans = new Transaction(doc))
            {
                trans.Start(Msg.ProductName + ": Empty Command");
                try
                {
                    var controller = new CopyLegendController(uiApp);
                    if (controller.IsValid)
                    {
                        var editor = new CopyLegendForm {Controller = controller};
                        editor.ShowDialog(hWn);
                        // Cleanup runs after the modal dialog closes and before Commit, so
                        // whatever the form changed is committed in this single transaction.
                        controller.Cleanup();
                        trans.Commit();
                    }
                    else
                    {
                        message = "Please select legend on a sheet.".Translate();
                        return Result.Failed;
                    }
                }
                catch (Exception e)
                {
                    trans.RollBack();
                    message = e.Message;
                    return Result.Failed;
                }
            }

            return Result.Succeeded;
        }
    }
}
