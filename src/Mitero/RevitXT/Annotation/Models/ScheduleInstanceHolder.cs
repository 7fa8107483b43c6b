/*
 * Records one placement of a schedule on a sheet: the constructor copies the owning sheet's id,
 * the instance id, the insertion point and the name. ScheduleId and ColumnWidths are not set there
 * and stay 0 and null until assigned.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using System;
using System.Collections.Generic;

namespace Mitero.RevitXT.Annotation.Models
{
  public class ScheduleInstanceHolder
  {
    public ScheduleInstanceHolder( ScheduleSheetInstance instance )
    {
      SheetId = instance.OwnerViewId.GetValueFix();
      ScheduleInstanceId = instance.Id.GetValueFix();
      Position = instance.Point;
      Name = instance.Name;
    }

    public List<double> ColumnWidths { get; set; }

    public String Name { get; set; }

    public XYZ Position { get; set; }

    public long ScheduleId { get; set; }

    public long ScheduleInstanceId { get; set; }

    public long SheetId { get; set; }
  }
}
