/*
 * Exports schedules to a folder the user picks. ExportSchedulesController reads the document's
 * data first. A folder browser then opens, preset to the folder of the saved project file when
 * there is one. Only an OK choice sets ExportDirectory and calls Execute. The work runs inside one
 * transaction that is committed on normal return, including when the folder dialog is cancelled,
 * and rolled back on any exception, whose message Revit shows.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Family.Controllers;
using Mitero.Library;
using static Mitero.Library.ProcessFocus;
using static Mitero.Library.WinEx;
using static Mitero.Library.Extensions.StringExtensions;

namespace Mitero.RevitXT.Family
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    internal class ExportSchedulesCommand : IExternalCommand
    {
        /// <summary>
        /// ExternalCommand
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Without a license the command fails before any dialog or transaction.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            UIApplication uiApplication = commandData.Application;
            Document doc = uiApplication.ActiveUIDocument.Document;
            WindowHandle hWndRevit = GetCurrentProcessHandle();

            using (MyTransaction transaction = new MyTransaction(doc))
            {
                transaction.Start($"{Msg.ProductName}{": Export Schedules"}");
                try
                {
                    // Controller
                    ExportSchedulesController controller = new ExportSchedulesController(uiApplication);
                    // Reading happens before the folder is asked for, so an error while reading
                    // fails the command without showing the folder dialog.
                    controller.ReadData();

                    // The using block disposes the folder dialog on every path out, including an
                    // exception thrown by Execute.
                    using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
                    {
                        // PathName is empty for a document that was never saved, and then the
                        // dialog keeps its default start folder; for C:\Jobs\Tower.rvt the start
                        // folder would be C:\Jobs.
                        if (!string.IsNullOrEmpty(doc.PathName))
                            folderBrowserDialog.SelectedPath = Path.GetDirectoryName(doc.PathName);
                        // The owner comes from the application's main window handle converted by
                        // ToIWin32Window, not from hWndRevit.
                        if (folderBrowserDialog.ShowDialog(uiApplication.MainWindowHandle.ToIWin32Window()) == System.Windows.Forms.DialogResult.OK)
                        {
                            // ExportDirectory is set before Execute, so the controller holds the
                            // chosen folder when it runs.
                            controller.ExportDirectory = folderBrowserDialog.SelectedPath;
                            controller.Execute();
                        }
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
