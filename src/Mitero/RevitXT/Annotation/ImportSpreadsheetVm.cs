/*
 * Keeps an observable list of spreadsheet import definitions and opens a modal form to add new
 * ones. CreateDefinition gives the form a fresh controller for the current application. When the
 * form closes with OK, every model that controller collected is appended to Definitions; any other
 * result leaves the list as it was.
 */
using Autodesk.Revit.UI;
using Mitero.RevitXT.Annotation.Models;
using System.Collections.ObjectModel;

namespace Mitero.RevitXT.Annotation
{
  public class ImportSpreadsheetVm
  {
    private UIApplication _uiapp;

    public ObservableCollection<ImportSpreadsheetModel> Definitions { get; set; } = new ObservableCollection<ImportSpreadsheetModel>();

    public ImportSpreadsheetVm(UIApplication uiapp)
    {
      _uiapp = uiapp;
    }

    public void Edit()
    {
    }

    public void LoadDefinitions()
    {
    }

    public void SaveDefinitions()
    {
    }

    internal void CreateDefinition(System.Windows.Forms.Form form)
    {
      var ctrl = new ImportSpreadsheetController(_uiapp);

      var frm = new ImportSpreadsheetForm
      {
        Controller = ctrl
      };

      var res = frm.ShowDialog(form);
      // The form is disposed before its result is used, but the controller is still held in ctrl,
      // so its Models can still be read.
      frm.Dispose();
      if (res == System.Windows.Forms.DialogResult.OK)
      {
        foreach (var item in ctrl.Models)
        {
          Definitions.Add(item);
        }
      }
    }
  }
}
