/*
 * Command shell that checks the license, opens a manual transaction and shows EmptyToolForm
 * modally with a new controller. When the dialog returns, the form is disposed, the controller is
 * cleaned up and the transaction commits. An exception anywhere inside rolls back the transaction,
 * discarding every change made while the dialog was open. The exception message then goes back to
 * Revit with a failed result.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

#nullable disable
namespace Mitero.RevitXT.Tools;

[Regeneration(RegenerationOption.Manual)]
[Transaction(TransactionMode.Manual)]
[Obfuscation(Feature = "renaming", ApplyToMembers = false)]
internal class EmptyToolCommand : IExternalCommand
{
  public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
  {
    if (!Msg.License)
    {
      message = Msg.NoLicenseMsg();
      return Result.Failed;
    }
    UIApplication uiapp = commandData.Application;
    Document doc = uiapp.ActiveUIDocument.Document;
    WindowHandle handle = ProcessFocus.GetCurrentProcessHandle();
    // Work that the controller does in a SubTransaction needs this outer transaction to be started
    // and still open.
    using (Transaction transaction = new Transaction(doc))
    {
      transaction.Start($"{Msg.ProductName}: Empty Command");
      try
      {
        EmptyToolController controller = new EmptyToolController(uiapp);
        using (EmptyToolForm form = new EmptyToolForm() { Controller = controller })
          form.ShowDialog((IWin32Window) handle);
        controller.Cleanup();
        transaction.Commit();
      }
      catch (Exception ex)
      {
        transaction.RollBack();
        message = ex.Message;
        return Result.Failed;
      }
    }
    return Result.Succeeded;
  }

  /// <summary>
  /// Any filter whose type falls outside the listed cases turns the result false; otherwise it
  /// stays true, including for an empty list. The string parameter plays no part.
  /// </summary>
  private bool ElementPasses(string el, IList<ScheduleFilter> filters)
  {
    bool flag = true;
    foreach (ScheduleFilter filter in filters)
    {
      switch (filter.FilterType)
      {
        case ScheduleFilterType.Equal:
          continue;
        case ScheduleFilterType.NotEqual:
          continue;
        case ScheduleFilterType.GreaterThan:
          continue;
        case ScheduleFilterType.GreaterThanOrEqual:
          continue;
        case ScheduleFilterType.LessThan:
          continue;
        case ScheduleFilterType.LessThanOrEqual:
          continue;
        case ScheduleFilterType.Contains:
          continue;
        case ScheduleFilterType.NotContains:
          continue;
        case ScheduleFilterType.BeginsWith:
          continue;
        case ScheduleFilterType.NotBeginsWith:
          continue;
        case ScheduleFilterType.EndsWith:
          continue;
        case ScheduleFilterType.NotEndsWith:
          continue;
        case ScheduleFilterType.HasParameter:
          continue;
        case ScheduleFilterType.HasValue:
          continue;
        default:
          flag = false;
          continue;
      }
    }
    return flag;
  }
}
