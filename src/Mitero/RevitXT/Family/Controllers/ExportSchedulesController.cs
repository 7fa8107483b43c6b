/*
 * Gathers every schedule view in the document and exports each one to a CSV file in a chosen
 * folder. ReadData must run before Execute, and ExportDirectory must be set beforehand. Filtering
 * and checking are no-ops here.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Controllers;
using System.Collections.Generic;

namespace Mitero.RevitXT.Family.Controllers
{
    internal class ExportSchedulesController : RvtController
    {
        public List<ViewSchedule> ModelElements { get; set; }
        public string ExportDirectory { get; set; }

        public ExportSchedulesController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<ViewSchedule>();
        }

        /// <summary>
        /// Each schedule is written as its name plus ".csv", using default export options, so two
        /// schedules with the same name map to the same file.
        /// </summary>
        public override void Execute()
        {
            ViewScheduleExportOptions vseo = new ViewScheduleExportOptions();

            foreach (ViewSchedule schedule in ModelElements)
            {
                schedule.Export(ExportDirectory, schedule.Name.ConcatWith(".csv"), vseo);
            }
        }

        /// <summary>
        /// Appends without clearing, so each call adds every schedule again.
        /// </summary>
        public override void ReadData()
        {
            foreach (ViewSchedule item in new FilteredElementCollector(Doc).OfClass(typeof(ViewSchedule)))
            {
                ModelElements.Add(item);
            }
        }

        public override void FilterData(string filter)
        {
        }

        public override void CheckedToSelected(int i)
        {
        }
    }
}
