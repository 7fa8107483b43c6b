/*
 * A Revit command that merges look-alike line styles into the standard ones named in settings. It
 * loads every line style through LinestyleUtilities and splits them by whether their name is on
 * the standards list. Each non-standard style is passed to ReplaceLineStyle together with the
 * first standard style that has the same pattern name, line weight and RGB colour.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.Service.LinestyleCleanupDomain;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.LANROVIA.LinestyleCleanup
{
    [Transaction(TransactionMode.Manual)]
    public class LinestyleCleanup_Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The utilities object is built from the command data, and every later step goes
            // through it.
            var utilities = new LinestyleUtilities(commandData);
            // If settings return null, the set is empty, so no style counts as standard and
            // nothing is replaced. The set also merges duplicate names.
            var standardNames = new HashSet<string>(utilities.GetLineStandardsFromSettings() ?? new string[0]);
            var lineStyles = utilities.GetAllLinesSubCategories().ToList();
            // Built once before the loop, so every comparison uses the same candidate list. It
            // keeps the order in which the styles were read.
            var standards = lineStyles.Where(ls => standardNames.Contains(ls.LineStyleName)).ToList();

            // A non-standard line style that looks the same as a standard one (pattern, weight and colour) is replaced by it.
            foreach (var lineStyle in lineStyles.Where(ls => !standardNames.Contains(ls.LineStyleName)))
            {
                // The first matching standard wins. Because LineWeight is an int?, two styles that
                // both have no weight count as matching, while null against 1 does not.
                var standard = standards.FirstOrDefault(s => s.LinePatternName == lineStyle.LinePatternName
                                                             && s.LineWeight == lineStyle.LineWeight
                                                             && s.LineColor.Red == lineStyle.LineColor.Red
                                                             && s.LineColor.Green == lineStyle.LineColor.Green
                                                             && s.LineColor.Blue == lineStyle.LineColor.Blue);
                if (standard != null)
                    utilities.ReplaceLineStyle(lineStyle, standard);
            }

            // Succeeds whether zero or many styles were replaced.
            return Result.Succeeded;
        }
    }
}
