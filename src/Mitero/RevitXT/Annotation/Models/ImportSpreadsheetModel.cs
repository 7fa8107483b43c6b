/*
 * Describes one spreadsheet range imported as schedule views and remembers which schedules it
 * produced. Only members marked JsonProperty are serialized, so FileName, FileNotFound, OutOfDate,
 * Status, RvtElement and SchedulesHolder exist only at run time. ReadExistingProperties finds this
 * import's schedules among the given views and records them, with their sheet placements, in
 * SchedulesHolder. DeleteExisting then deletes every schedule found through SchedulesHolder or the
 * stored unique ids. GetWorkbook opens the source file with SpreadsheetGear and records its write
 * time.
 */
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Mitero.RevitXT.Annotation.Models
{
    using View = Autodesk.Revit.DB.View;
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  [JsonObject(MemberSerialization.OptIn)]
  public class ImportSpreadsheetModel
  {
    public const string FILE_NAME_PROPERTY = "FileName";

    public const string PATH_NAME_PROPERTY = "PathName";

    /// <summary>
    /// Unique ids of the schedules created from this definition; AddScheduleId keeps duplicates
    /// out.
    /// </summary>
    [JsonProperty]
    public List<string> ScheduleIds { get; set; } = new List<string>();

    /// <summary>
    /// Filled by ReadExistingProperties, which only appends, so calling it twice holds each
    /// schedule twice.
    /// </summary>
    public List<ScheduleViewHolder> SchedulesHolder = new List<ScheduleViewHolder>();

    /// <summary>
    /// element must not be null and must belong to a document; PathName comes from that document
    /// and FileName is its last path part.
    /// </summary>
    public ImportSpreadsheetModel( Element element )
    {
      RvtElement = element;
      PathName = RvtElement.Document.PathName;
      FileName = Path.GetFileName( PathName );
      ScheduleIds = new List<string>();
    }

    public ImportSpreadsheetModel()
    {
    }

    [JsonProperty]
    [DisplayName( "Schedule Name" )]
    public string SpreadsheetScheduleName { get; set; }

    [JsonProperty]
    [DisplayName( "File Name" )]
    public string SpreadsheetFileName { get; set; }

    [JsonProperty]
    [DisplayName( "Worksheet" )]
    public string WorksheetName { get; set; }

    [JsonProperty]
    [DisplayName( "Range" )]
    public string RangeAddress { get; set; }

    [JsonProperty]
    [DisplayName( "Header" )]
    [Description( "Number of header rows." )]
    public int NumberOfHeaderRows { get; set; }

    [JsonProperty]
    [DisplayName( "Page" )]
    [Description( "Rows per Page" )]
    public int RowsPerPage { get; set; }

    [Browsable( false )]
    public string FileName { get; set; }

    [JsonProperty]
    [DisplayName( "Date" )]
    [Description( "Date of the imported file." )]
    public DateTime SpreadsheetFileDate { get; set; }

    [DisplayName( "Not Found" )]
    public bool FileNotFound { get; set; }

    [DisplayName( "Outdated" )]
    public bool OutOfDate { get; set; }

    [JsonIgnore]
    [DisplayName( "Status" )]
    [Description( "File status." )]
    public ImportSpreadsheetStatusEnum Status { get; set; }

    [JsonProperty]
    [Browsable( false )]
    public double RowHeightFactor { get; set; }

    [JsonProperty]
    [Browsable( false )]
    public double ColumnWidthFactor { get; set; }

    [JsonProperty]
    [Browsable( false )]
    public string LineStyleName { get; set; }

    [JsonProperty]
    [Browsable( false )]
    public string PathName { get; set; }

    [Browsable( false )]
    public Element RvtElement { get; set; }

    [JsonProperty]
    [Browsable( false )]
    public int SpreadsheetFilterIndex { get; set; }

    /// <summary>
    /// Takes ids from SchedulesHolder first. It then adds the element id for each stored unique id
    /// that still resolves in doc and is not yet listed; ids that resolve to nothing are skipped.
    /// All ids go to one doc.Delete call, which in the Revit API needs an open transaction.
    /// </summary>
    public void DeleteExisting( Document doc )
    {
      var ids = new List<ElementId>();

      if (SchedulesHolder.Any())
      {
        ids = SchedulesHolder.Select( x => x.ScheduleId.NewElementIdEx() ).ToList();
      }

      if (ScheduleIds.Any())
      {
        var list = ScheduleIds.ToList();
        foreach (string id in list)
        {
          var item = doc.GetElement( id );
          if (item != null)
          {
            if (!ids.Contains( item.Id ))
            {
              ids.Add( item.Id );
            }
          }
        }
      }

      doc.Delete( ids );
    }

    /// <summary>
    /// Recreates the list if it is null and ignores an id that is already present.
    /// </summary>
    internal void AddScheduleId( string uniqueId )
    {
      if (ScheduleIds == null)
      {
        ScheduleIds = new List<string>();
      }
      if (!ScheduleIds.Contains( uniqueId ))
      {
        ScheduleIds.Add( uniqueId );
      }
    }

    /// <summary>
    /// Returns null both when the file is missing and when opening throws, so callers cannot tell
    /// these apart. SpreadsheetFileDate is set from the file's last write time before opening, even
    /// if opening then fails.
    /// </summary>
    internal IWorkbook GetWorkbook()
    {
      var fi = new FileInfo( SpreadsheetFileName );
      if (!fi.Exists)
      {
        return null;
      }

      try
      {
        SpreadsheetFileDate = fi.LastWriteTime;

        var workbookSet = Factory.GetWorkbookSet( CultureInfo.CurrentCulture );
        workbookSet.Experimental = "OleDbOpenXmlWorkaround";

        return workbookSet.Workbooks.Open( SpreadsheetFileName );
      }
      catch (Exception)
      {
        return null;
      }
    }

    /// <summary>
    /// With stored ids, each id is matched to the UniqueId of a still-valid view in schedules.
    /// Without stored ids, the first key whose text equals SpreadsheetScheduleName picks the
    /// schedule.
    /// </summary>
    internal void ReadExistingProperties( Document doc, Dictionary<string, View> schedules )
    {
      List<string> names = new List<string>();
      List<ViewSchedule> existingSchedules = new List<ViewSchedule>();

      if (ScheduleIds.Count > 0)
      {
        foreach (var id in ScheduleIds.ToList())
        {
          var item = schedules.Values.FirstOrDefault( x => x.IsValidObject && x.UniqueId == id );
          if (item != null)
          {
            existingSchedules.Add( item as ViewSchedule );
          }
        }
      }
      else
      {
        // When no key matches, FirstOrDefault yields a default pair whose Value is null, so
        // nothing is added.
        var schedule = schedules.FirstOrDefault( kvp => kvp.Key.ToString().IsEqualTo( SpreadsheetScheduleName ) );
        if (schedule.Value != null)
        {
          if (!names.Contains( schedule.Value.Name ))
          {
            existingSchedules.Add( schedule.Value as ViewSchedule );
          }
        }
      }

      if (existingSchedules.Any())
      {
        // For each schedule found, the sheet instances whose ScheduleId equals its id are
        // captured, so the holder records where it is placed on sheets.
        var instances = doc.GetScheduleSheetInstances();

        foreach (var existingSchedule in existingSchedules)
        {
          var instancesUsingSchedule = instances
            .Where( x => x.ScheduleId.GetValueFix() == existingSchedule.Id.GetValueFix() ).ToList();

          ScheduleViewHolder scheduleHolder = new ScheduleViewHolder( existingSchedule, instancesUsingSchedule );
          SchedulesHolder.Add( scheduleHolder );
        }
      }
    }
  }
}
