/*
 * Runs the rebar visibility controller with the MakeWireframe method inside one transaction after
 * a licence check. The controller gathers its bars and fabric sheets on construction, then Execute
 * and Cleanup run before the transaction commits.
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
internal class MakeWireframeCommand : IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        // An unlicensed run returns Failed here, before any transaction is started.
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
                    Method = VisibilityMethod.MakeWireframe
                };
                tool.Execute();
                tool.Cleanup();

                t.Commit();
            }
            catch (Exception ex)
            {
                // On any exception the whole transaction is undone, including changes made before
                // the failure, and the exception text is passed back as the message.
                t.RollBack();
                message = ex.Message;
                return Result.Failed;
            }
        }

        return Result.Succeeded;
    }
}
