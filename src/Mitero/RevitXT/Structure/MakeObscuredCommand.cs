/*
 * Runs the rebar visibility controller with the MakeObscured method inside one transaction after a
 * licence check. Building the controller gathers the selected or all bars and fabric sheets,
 * Execute applies the method, and Cleanup follows before the commit.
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
internal class MakeObscuredCommand : IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        // The licence is checked before any transaction opens, so a failure here leaves the
        // document as it was.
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
                    Method = VisibilityMethod.MakeObscured
                };
                tool.Execute();
                tool.Cleanup();

                t.Commit();
            }
            catch (Exception ex)
            {
                // Rolling back also reverts bars that were already changed before the exception,
                // and the exception text becomes the failure message Revit shows.
                t.RollBack();
                message = ex.Message;
                return Result.Failed;
            }
        }

        return Result.Succeeded;
    }
}
