/*
 * Runs the rebar visibility controller with the MakeSolid method inside one transaction once the
 * licence check passes. The controller collects its bars and fabric sheets as it is constructed,
 * then Execute and Cleanup run in that order before the commit.
 */
using System;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Structure.Controllers;

namespace Mitero.RevitXT.Structure;

[Obfuscation(Feature = "renaming", ApplyToMembers = false)]
[Regeneration(RegenerationOption.Manual)]
[Transaction(TransactionMode.Manual)]
internal class MakeSolidCommand : IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        // Without a licence the command fails before opening a transaction, so nothing in the
        // document is touched.
        if (!Msg.License)
        {
            message = Msg.NoLicenseMsg();
            return Result.Failed;
        }

        var uiapp = commandData.Application;
        var doc = uiapp.ActiveUIDocument.Document;

        var handle = ProcessFocus.GetCurrentProcessHandle();

        using (var t = new Transaction(doc))
        {
            t.Start(Msg.ProductName + ": Empty Command");

            try
            {
                var tool = new RebarVisibilityController(uiapp)
                {
                    Method = VisibilityMethod.MakeSolid
                };
                tool.Execute();
                tool.Cleanup();

                t.Commit();
            }
            catch (Exception ex)
            {
                // Any exception from the controller undoes every change made in this transaction,
                // and its text is returned as the failure message.
                t.RollBack();
                message = ex.Message;
                return Result.Failed;
            }
        }

        return Result.Succeeded;
    }
}
