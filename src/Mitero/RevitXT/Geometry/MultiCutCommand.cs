/*
 * Runs a licensed Revit command in which a cut controller reads its data and executes inside one
 * manual transaction; any log entries are shown in a topmost window, and the transaction is
 * committed only if nothing throws.
 */
using System;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.Geometry.Controllers;
using Mitero.RevitXT.Library;

namespace Mitero.RevitXT.Geometry;

[Obfuscation(ApplyToMembers = false, Feature = "renaming")]
[Regeneration(RegenerationOption.Manual)]
[Transaction(TransactionMode.Manual)]
internal class MultiCutCommand : IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        // An unlicensed run fails before the document is opened or changed.
        if (!Msg.License)
        {
            message = Msg.NoLicenseMsg();
            return Result.Failed;
        }

        var uiapp = commandData.Application;
        var doc = uiapp.ActiveUIDocument.Document;

        ProcessFocus.GetCurrentProcessHandle();
        using var trans = new MyTransaction(doc);
        trans.Start(Msg.ProductName + ": Empty Command");
        try
        {
            var controller = new MultiCutController(uiapp);
            controller.ReadData();
            controller.Execute();
            if (controller.Logs.Count > 0)
            {
                var form = new LogForm { TopMost = true };
                form.SetLogs(controller.Logs);
                form.Show();
            }

            // The commit comes after the log window is shown, so an exception from the controller
            // or the form skips it.
            trans.Commit();
        }
        catch (Exception ex)
        {
            // Rolling back discards everything the controller changed, and the exception text
            // becomes the failure message handed back to Revit.
            trans.RollBack();
            message = ex.Message;
            return Result.Failed;
        }

        return Result.Succeeded;
    }
}
