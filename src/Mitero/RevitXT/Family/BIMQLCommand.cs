/*
 * Opens the BIM query dialog inside one transaction on the active document. When the session is
 * not yet initialized, a one-line waiting notice is first shown, centered on the Revit window.
 * BIMQLForm is then shown modal to Revit, and the transaction is committed whatever the form
 * returned. Both catch blocks roll back and hand the exception text to Revit as the failure
 * message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Mitero.Library.Forms;
using Mitero.RevitXT.Library;
using Mitero.Library;
using static Mitero.Library.ProcessFocus;
using static Mitero.Library.Extensions.StringExtensions;
using static Mitero.Library.Locale;

namespace Mitero.RevitXT.Family
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    internal class BIMQLCommand : IExternalCommand
    {
        // ExternalCommand
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            UIApplication uiApplication = commandData.Application;
            using (MyTransaction transaction = new MyTransaction(uiApplication.ActiveUIDocument.Document))
            {
                transaction.Start($"{Msg.ProductName}: {"BIM Query"}");
                try
                {
                    WindowHandle hWndRevit = GetCurrentProcessHandle();
                    // The list is read as left, top, right, bottom: averaging items 0 and 2 gives
                    // the center x, and items 1 and 3 give the center y, so 0, 0, 1920, 1080
                    // centers the notice at 960, 540.
                    List<int> r = GetRectangle(hWndRevit.Handle);

                    // When Session.BIMQueryInitialized is true the notice is skipped and the form
                    // opens directly.
                    if (! Session.BIMQueryInitialized)
                        WaitingDialog.ShowOneLiner(_T("Please wait..."), _T("Initializing."), (r[0] + r[2]) / 2, (r[1] + r[3]) / 2);

                    var form = new BIMQLForm(uiApplication);
                    form.ShowDialog((IWin32Window)hWndRevit);

                    transaction.Commit();
                    return Result.Succeeded;
                }
                catch (AccessViolationException e)
                {
                    transaction.RollBack();
                    message = e.Message;
                    return Result.Failed;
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
