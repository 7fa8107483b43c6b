/*
 * Opens a window legend dialog for the window category, after checking the license and the active
 * view. The command goes on only in a legend view that already holds at least one legend
 * component. The dialog is shown modally inside a manual transaction, and that transaction is
 * committed once the dialog closes. Each refusal path rolls back and returns Failed with a
 * localized message.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;

namespace Mitero.RevitXT.Annotation
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    internal class WindowLegendCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message,
            ElementSet elements)
        {
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            Document doc = commandData.Application.ActiveUIDocument.Document;

            using (var txMain = new MyTransaction(doc))
            {
                txMain.Start(Locale._T("Legend by Category"));
                try
                {
                    // Not being in a legend view is rejected in the else branch below, before any
                    // dialog is shown.
                    if (Views.IsLegendView(doc.ActiveView))
                    {
                        // This handle is later cast to IWin32Window so it can own the modal
                        // dialog.
                        WindowHandle phWin = ProcessFocus.GetCurrentProcessHandle();

                        bool legendComponentFound = false;
                        // The scan stops at the first legend component, so finding one is enough
                        // to continue.
                        foreach (Element lge in doc.ActiveView.Elements())
                            if (lge.IsCategory(BuiltInCategory.OST_LegendComponents))
                            {
                                legendComponentFound = true;
                                break;
                            }

                        if (legendComponentFound)
                        {
                            // The dialog result is not checked, so the transaction below is
                            // committed however the dialog is closed.
                            using (WindowLegendForm tempform =
                                new WindowLegendForm(commandData.Application, BuiltInCategory.OST_Windows))
                                tempform.ShowDialog((IWin32Window)phWin);
                        }
                        else
                        {
                            // With no legend component the transaction is rolled back and the
                            // message tells the user to insert one first.
                            message = Locale._T("No Legend Components in Legend View!") +
                                      "\n" +
                                      Locale._T("Please insert at least one Legend Component.");
                            txMain.RollBack();
                            return Result.Failed;
                        }
                    }
                    else
                    {
                        message = Locale._T("Command can only be run in Legend View.");
                        txMain.RollBack();
                        return Result.Failed;
                    }

                    txMain.Commit();
                } catch (Exception e)
                {
                    // Exceptions from the view checks or the dialog end up here, and the exception
                    // text becomes the failure message.
                    message = e.Message;
                    txMain.RollBack();
                    return Result.Failed;
                }
            }
            return Result.Succeeded;
        }
    }
}
