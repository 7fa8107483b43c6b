/*
 * Records a schedule view: its id, its name, the column widths of its header section, and one
 * ScheduleInstanceHolder per sheet instance passed in. The instances are taken as given, so the
 * caller decides which placements belong to the schedule.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using System.Collections.Generic;

namespace Mitero.RevitXT.Annotation.Models
{
  public class ScheduleViewHolder
  {
    public List<ScheduleInstanceHolder> InstancesHolder { get; set; } = new List<ScheduleInstanceHolder>();

    public ScheduleViewHolder( ViewSchedule viewSchedule, List<ScheduleSheetInstance> instances )
    {
      ColumnsWidth = GetColumnWidthFromSchedule( viewSchedule );

      foreach (var instance in instances)
      {
        ScheduleInstanceHolder holder = new ScheduleInstanceHolder( instance );
        InstancesHolder.Add( holder );
      }

      ScheduleId = viewSchedule.Id.GetValueFix();
      Name = viewSchedule.Name;
    }

    public List<double> ColumnsWidth { get; }

    public string Name { get; set; }

    public long ScheduleId { get; private set; }

    /// <summary>
    /// Reads the header section's widths for column indexes 0 to NumberOfColumns-1; a null schedule
    /// gives an empty list.
    /// </summary>
    private List<double> GetColumnWidthFromSchedule( ViewSchedule viewSchedule )
    {
      var list = new List<double>();
      if (viewSchedule != null)
      {
        var data = viewSchedule.GetTableData().GetSectionData( SectionType.Header );
        for (int i = 0; i < data.NumberOfColumns; i++)
        {
          list.Add( data.GetColumnWidth( i ) );
        }
      }
      return list;
    }
  }
}
