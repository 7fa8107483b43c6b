/*
 * Runs the remove-parameters tool. After a license check it builds a controller for the Revit
 * application. It then shows a modal form bound to that controller, with the handle from
 * ProcessFocus as owner. The controller does its work only if the dialog closes with OK. The form
 * is disposed and the controller cleaned up either way, and the command reports success even when
 * cancelled.
 */
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Mitero.Library;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.BELNETRO.RemoveParameters;
using Mitero.RevitXT.BELNETRO.RemoveParameters.Controllers;

namespace Mitero.RevitXT.BELNETRO
{
     [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
     [Regeneration(RegenerationOption.Manual)]
     [Transaction(TransactionMode.Manual)]
     class RemoveParametersCommand : IExternalCommand
     {
          #region Methods
          public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
          {
               // Checked before any UI is built, so an unlicensed run returns the library's
               // message and no dialog appears.
               if (Msg.License == false) { message = Msg.NoLicenseMsg(); return Result.Failed; }

               var uiapp = commandData.Application;
               var hWindowHandle = ProcessFocus.GetCurrentProcessHandle();

               var controller = new RemoveParametersController(uiapp);
               var form = new RemoveParametersForm() { Controller = controller };
               form.ShowDialog(hWindowHandle);
               // Execute runs only after ShowDialog has returned, that is, after the form has
               // closed.
               if (form.DialogResult == DialogResult.OK) { controller.Execute(); }
               form.Dispose();
               controller.Cleanup();

               return Result.Succeeded;
          }
          #endregion
     }
}
