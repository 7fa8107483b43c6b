/*
 * Pins or unpins every viewport and schedule instance in the active document in one pass. The pin
 * or unpin choice comes from the IsPinned flag, which the form sets just before it calls Execute.
 * Settings travel as a JSON string kept in the application settings. LoadSettings parses that
 * string into UiModel during construction, and SaveSettings writes it back and persists it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.PinSheetsTool.Models;
using System.Collections.Generic;

#nullable disable
namespace Mitero.RevitXT.PinSheetsTool.Controllers;

internal class PinSheetsController : RvtController
{
  /// <summary>
  /// Defaults to false, so calling Execute before the form sets this unpins everything.
  /// </summary>
  public bool IsPinned;

  public List<PinSheetsModel> ModelElements { get; set; }

  public UiPinSheetsModel UiModel { get; set; }

  public PinSheetsController(UIApplication uiapp)
    : base(uiapp)
  {
    this.ModelElements = new List<PinSheetsModel>();
    // ReadData has no body, so ModelElements stays an empty list after construction.
    this.ReadData();
    this.LoadSettings();
  }

  public override void LoadSettings()
  {
    string uiPinSheetsModel = Properties.Settings.Default.UiPinSheetsModel;
    this.UiModel = UiPinSheetsModel.LoadJson(uiPinSheetsModel);
  }

  public override void SaveSettings()
  {
    string json = this.UiModel.GetJson();
    Properties.Settings.Default.UiPinSheetsModel = json;
    Properties.Settings.Default.Save();
  }

  public override void Execute()
  {
    // Setting Pinned changes the document, so this depends on the transaction that the command
    // keeps open around the dialog.
    IList<ScheduleSheetInstance> scheduleSheetInstances = Views.GetScheduleSheetInstances(this.UiDoc.Document);
    if (scheduleSheetInstances.Count > 0)
    {
      foreach (ScheduleSheetInstance scheduleSheetInstance in scheduleSheetInstances)
        scheduleSheetInstance.Pinned = this.IsPinned;
    }
    IList<Element> allViewports = Views.GetAllViewports(this.UiDoc.Document);
    if (allViewports.Count > 0)
    {
      foreach (Element element in allViewports)
        element.Pinned = this.IsPinned;
    }
    // With IsPinned true, 3 viewports and 2 schedules produce "3 viewports and 2 schedules
    // pinned."
    TaskDialog.Show("Info", allViewports.Count.ToString() + " viewports and " + scheduleSheetInstances.Count + " schedules" + (this.IsPinned ? " pinned." : " unpinned."));
  }

  public override void ReadData()
  {
  }

  public override void SaveData()
  {
  }
}
