/*
 * Revit external command that opens the linestyle cleanup dialog modally and hands the dialog's
 * result back to Revit. Any exception thrown while building or showing the dialog is reported
 * through message and turns into Failed.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.LinestyleCleanup.ViewModels;
using Mitero.LANROVIA.RevitTools.LinestyleCleanup.Views;
using Mitero.LANROVIA.RevitTools.Shared.Framework.Commands;
using System;

namespace Mitero.LANROVIA.RevitTools.LinestyleCleanup
{
    [Transaction(TransactionMode.Manual)]
    public class LinestyleCleanup_Command : RevitBaseCommand, IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                LinestyleCleanupView dialog = new LinestyleCleanupView(commandData);
                return dialog.Init();
            }
            catch (Exception ex)
            {
                // Revit shows this text to the user when the command returns Failed.
                message = ex.Message;
                return Autodesk.Revit.UI.Result.Failed;
            }
        }        
    }
}
