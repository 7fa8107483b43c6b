/*
 * Shows the import dialog for the active document inside one transaction. The dialog is kept in
 * the _importForm field only while it is open. An inner try/finally disposes it and clears the
 * field whether ShowDialog returns or throws. Only after that does the outer handler roll the
 * transaction back on an exception. A normal close commits the transaction and reports success.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.Library;

namespace Mitero.RevitXT.Family
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ImportCommand : IExternalCommand
    {
        /// <summary>
        /// Holds the open ImportForm between its creation and disposal, and is set back to null at
        /// the end of each Execute.
        /// </summary>
        private ImportForm _importForm;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Without a license the command fails before reading the document.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            Document doc = commandData.Application.ActiveUIDocument.Document;
            UIApplication uiApplication = commandData.Application;

            using (MyTransaction trans = new MyTransaction(doc))
            {
                trans.Start($"{Msg.ProductName}: {"Import command."}");
                try
                {
                    if (commandData == null)
                        throw new ArgumentNullException("commandData");

                    // The form is given both the active document and the UIApplication.
                    _importForm = new ImportForm(doc, uiApplication);
                    try
                    {
                        WindowHandle hWndRevit = ProcessFocus.GetCurrentProcessHandle();
                        // The dialog result is discarded; the commit below happens for any result.
                        _ = _importForm.ShowDialog((IWin32Window)hWndRevit);
                    }
                    finally
                    {
                        // This runs before the outer catch sees an exception, so a failed dialog
                        // still releases the form.
                        _importForm.Dispose();
                        _importForm = null;
                    }

                    trans.Commit();
                    return Result.Succeeded;
                }
                catch (Exception e)
                {
                    trans.RollBack();
                    message = e.Message;
                    return Result.Failed;
                }
            }
        }
    }
}
