/*
 * Opens the project cleanup dialog for project documents only. Execute is implemented explicitly
 * for IExternalCommand, so it is reachable only through that interface. For a family document no
 * dialog opens, and the transaction is committed with nothing done, so the command reports
 * success. For a project, ProjectCleanupForm is shown modal to Revit and disposed when it closes.
 * On an exception the message is set before the rollback and the command fails.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library;
using Mitero.Library.Forms;
using Mitero.RevitXT.Family.Controllers;
using Mitero.Library;
using static Mitero.Library.ProcessFocus;
using static Mitero.Library.Extensions.StringExtensions;

namespace Mitero.RevitXT.Family
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    internal class ProjectCleanupCommand : IExternalCommand
    {
        /// <summary>
        /// ExternalCommand
        /// </summary>
        Result IExternalCommand.Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // A missing license returns Failed before the document is read.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            Document doc = commandData.Application.ActiveUIDocument.Document;
            UIDocument uiDoc = commandData.Application.ActiveUIDocument;
            UIApplication uiApplication = commandData.Application;
            using (MyTransaction transaction = new MyTransaction(doc))
            {
                transaction.Start($"{Msg.ProductName}: {"Project Cleanup"}");
                try
                {
                    // ActiveView is read and discarded, so an exception from reading it lands in
                    // the catch below.
                    _ = uiDoc.ActiveView;
                    WindowHandle hWndRevit = GetCurrentProcessHandle();
                    // IsFamilyDocument is true in the family editor, so only project documents get
                    // the form.
                    if (!doc.IsFamilyDocument)
                    {
                        using (var form = new ProjectCleanupForm(uiApplication))
                            form.ShowDialog((IWin32Window)hWndRevit);
                    }

                    transaction.Commit();
                    return Result.Succeeded;
                }
                catch (Exception e)
                {
                    message = e.Message;
                    transaction.RollBack();
                    return Result.Failed;
                }
            }
        }
    }
}
