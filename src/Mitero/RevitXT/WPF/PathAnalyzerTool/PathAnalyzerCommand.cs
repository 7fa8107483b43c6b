/*
 * Runs a Revit external command that checks a license flag, builds a path-analysis controller from
 * the running application and shows its form modally over the current process window. License
 * failure, controller validation failure or any exception becomes the command's message with a
 * Failed result.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Mitero.Library;
using Mitero.RevitXT.WPF.PathAnalyzerTool.Controllers;
using Mitero.RevitXT.WPF.PathAnalyzerTool;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Obfuscation(ApplyToMembers = false, Feature = "renaming")]
    internal class PathAnalyzerCommand: IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if(!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }
            
            UIApplication application = commandData.Application;
            // The handle is taken before the try so the modal form is owned by this process's
            // window.
            WindowHandle focusHandle = ProcessFocus.GetCurrentProcessHandle();
            try
            {
                PathAnalyzerController controller = new PathAnalyzerController(application);
                if(controller.IsValid)
                {
                    PathAnalyzerForm form = new PathAnalyzerForm(){ Controller = controller };
                    // ShowDialog blocks until the form closes, so disposal and controller cleanup
                    // run only afterwards.
                    form.ShowDialog(focusHandle);
                    form.Dispose();
                    controller.Cleanup();
                }
                else
                {
                    // Reads the first log entry, so an invalid controller must hold at least one.
                    message = controller.Logs[0].Message;
                    return Result.Failed;
                }
                
            }
            catch(Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
