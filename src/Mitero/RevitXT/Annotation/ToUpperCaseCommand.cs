/*
 * Converts annotation text to upper case by running a controller in a single transaction after a
 * license check. A failed license check returns Failed before any transaction starts. Any
 * exception rolls the transaction back and passes its text to Revit as the failure message.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.Annotation.Controllers;
using Mitero.RevitXT.Library;
using static Mitero.Library.Extensions.StringExtensions;

namespace Mitero.RevitXT.Annotation
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    internal class ToUpperCaseCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message,
            ElementSet elements)
        {
            // Without a license the command stops here, so no document access or transaction
            // happens.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            UIApplication app = commandData.Application;
            Document doc = app.ActiveUIDocument.Document;
            // The returned handle is not stored here.
            ProcessFocus.GetCurrentProcessHandle();

            using (var txMain = new MyTransaction(doc))
            {
                txMain.Start(Msg.ProductName.ConcatWith(": Empty Command"));
                try
                {
                    // The controller's Method selects the case conversion, and it must be set
                    // before Execute runs.
                    var p = new ToUpperCaseController(app) { Method = TextCaseE.UpperCase };
                    p.Execute();

                    // SaveSettings and Cleanup run only after Execute succeeds, and both come
                    // before Commit, so an exception in any of the three steps rolls back the
                    // whole change.
                    p.SaveSettings();
                    p.Cleanup();

                    txMain.Commit();
                } catch (Exception e)
                {
                    txMain.RollBack();
                    message = e.Message;
                    return Result.Failed;
                }
            }
            return Result.Succeeded;
        }
    }
}
