/*
 * Renumbers the Mark parameter of the selected elements as 1, 2, 3 and so on, ordered by element
 * id. Execute opens a Revit transaction, passes the current selection's ids to ReMark, and
 * commits. An exception from ReMark propagates out of Execute, and the using block then disposes
 * the uncommitted transaction.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Mitero.Library;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using static Mitero.Library.ProcessFocus;
using static Mitero.Library.Extensions.StringExtensions;

namespace Mitero.RevitXT.Family
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    internal class ReMarkCommand : IExternalCommand
    {
        // ExternalCommand
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Without a license the command fails before a transaction is started.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            Document doc = commandData.Application.ActiveUIDocument.Document;
            WindowHandle hWndRevit = GetCurrentProcessHandle();

            using (Transaction transaction = new Transaction(commandData.Application.ActiveUIDocument.Document))
            {
                transaction.Start($"ReMarkCommand");
                ReMark(doc, commandData.Application.ActiveUIDocument.Selection.GetElementIds());
                transaction.Commit();
                return Result.Succeeded;
            }
        }

        /// <summary>
        /// Marks the elements anew with 1, 2, 3 ... in the order of their ids.
        /// </summary>
        internal static void ReMark(Document doc, ICollection<ElementId> ids)
        {
            // With an empty selection the loop does nothing, and Execute commits no changes.
            int mark = 1;
            // Ordering by IntegerValueEx ties the numbers to the id values, not to selection
            // order: ids 812, 305 and 990 get marks 2, 1 and 3.
            foreach (ElementId id in ids.OrderBy(i => i.IntegerValueEx()))
            {
                Parameter p = doc.GetElement(id).get_Parameter(BuiltInParameter.ALL_MODEL_MARK);
                // Elements without a writable Mark are skipped and use up no number, so marks stay
                // consecutive among the updated elements: with 305 read-only, 812 gets 1 and 990
                // gets 2.
                if (p != null && !p.IsReadOnly)
                {
                    p.Set((mark++).ToString());
                }
            }
        }
    }
}
