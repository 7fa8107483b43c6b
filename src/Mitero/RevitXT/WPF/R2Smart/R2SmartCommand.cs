/*
 * Runs a Revit command that checks the license, opens one transaction, and lets a modal form work
 * through a controller on the active document. A view the controller rejects fails with its first
 * logged message. After the form closes, the controller cleans up and the transaction commits,
 * while any exception rolls everything back.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.WPF.R2Smart.Controllers;

using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Mitero.RevitXT.WPF.R2Smart
{
  [Regeneration(RegenerationOption.Manual)]
  [Transaction(TransactionMode.Manual)]
  [Obfuscation( Feature = "renaming", ApplyToMembers = false)]
  class R2SmartCommand : IExternalCommand
  {
    public Result Execute(ExternalCommandData commandData, ref String message, ElementSet elements)
    {
      // The license check comes before any transaction, so a failure leaves the document
      // untouched.
      if(!Msg.License)
      {
        message = Msg.NoLicenseMsg();
        return Result.Failed;
      }
      UIApplication uiApp = commandData.Application;
      Document doc = uiApp.ActiveUIDocument.Document;
      WindowHandle ptrAutoCAD = ProcessFocus.GetCurrentProcessHandle();

      using (Transaction t = new Transaction(doc))
      {
        // Manual transaction mode requires the command to start this itself, giving all form
        // changes one undo entry.
        t.Start(Msg.ProductName.ConcatWith(": Smartsheet"));
        try
        {
          R2SmartController cntl = new R2SmartController(uiApp);
          if( cntl.IsWrongView())
          {
            message = cntl.Logs.First().Message;
            t.RollBack();
            return Result.Failed;
          }

          R2SmartForm r2Smart = new R2SmartForm() { Controller = cntl };
          // The form is modal and owned by the current process window, so the code below waits
          // until it closes.
          r2Smart.ShowDialog(ptrAutoCAD);

          // Cleanup runs before Commit so its changes land in the same transaction.
          cntl.Cleanup();
          t.Commit();
          return Result.Succeeded;
        }
        catch (Exception e)
        {
          // Rolling back discards whatever the controller or form changed before the exception.
          t.RollBack();
          message = e.Message;
          return Result.Failed;
        }
      }
    }
  }
}
