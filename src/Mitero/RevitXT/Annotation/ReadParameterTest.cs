/*
 * Reads a parameter from the active view ten times inside one transaction and shows a log message
 * "error" for each read whose parameter exists but has no string value. Any exception rolls the
 * transaction back, and the command still returns Succeeded in every case.
 */
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;

namespace Mitero.RevitXT.Annotation
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    internal class ReadParameterTest : IExternalCommand
    {
        #region IExternalCommand Members

        public Result Execute(ExternalCommandData commandData, ref string message,
            ElementSet elements)
        {

            using (var txMain = new MyTransaction(commandData.Application.ActiveUIDocument.Document))
            {
                txMain.Start("ReadParameterTest");
                try
                {
                    Document doc = commandData.Application.ActiveUIDocument.Document;
                    // Nothing in the loop body changes the view, so the same parameter is read on
                    // each of the ten passes and the message can appear up to ten times.
                    for (int ctr = 0; ctr < 10; ctr++)
                    {
                        Parameter wcPar =
                            Parameters.get_Parameter(doc.ActiveView, Mitero_Parameters.Mitero_VIEW_DATA);
                        // A parameter that is absent (null) is skipped; only a parameter that
                        // exists with a null string value triggers the message.
                        if (wcPar != null && wcPar.AsString() == null)
                        {
                            Mitero.Library.Messages.ShowLogText("error", null);
                        }
                    }


                    txMain.Commit();
                } catch
                {
                    txMain.RollBack();
                }
            }

            return Result.Succeeded;
        }

        #endregion
    }
}
