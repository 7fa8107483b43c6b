/*
 * Runs the rebar visibility controller with the MakeUnobscured method inside one transaction after
 * a licence check. The controller reads the selected or all bars and fabric sheets when it is
 * built, Execute applies the method, and Cleanup runs before the commit.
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
internal class MakeUnobscuredCommand : IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        // The licence check comes first, so an unlicensed run returns Failed without starting a
        // transaction.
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
                    Method = VisibilityMethod.MakeUnobscured
                };
                tool.Execute();
                tool.Cleanup();

                t.Commit();
            }
            catch (Exception ex)
            {
                // Rolling back restores every bar whose flag was already switched before the
                // exception, and the exception text is reported as the failure.
                t.RollBack();
                message = ex.Message;
                return Result.Failed;
            }
        }

        return Result.Succeeded;
    }
}
