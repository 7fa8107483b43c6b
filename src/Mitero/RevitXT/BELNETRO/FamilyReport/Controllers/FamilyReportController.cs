/*
 * Builds a report of the families in one chosen Revit category, taken either from the instances
 * placed in the open model or from family files opened one by one. On construction, ReadData fills
 * Categories and LoadSettings then picks SelectedCategory from that list, so ReadData must run
 * first. Execute and ExecuteForFiles each reset and rebuild ModelElements plus the sorted,
 * duplicate-free AllTypes, AllParameters and AllFamilies lists. Failures on single elements or
 * files are written to Logs, and processing continues. The chosen category is persisted through
 * SaveSettings as the category's hash code.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.BELNETRO.FamilyReport.Models;
using Mitero.RevitXT.BELNETRO.Properties;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Mitero.RevitXT.BELNETRO.FamilyReport.Controllers
{
    using View = Autodesk.Revit.DB.View;
  internal class FamilyReportController : RvtController
  {
    /// <summary>
    /// One entry per distinct Name; a later item with a matching name is not added, but its types,
    /// parameters and families still go into the All lists.
    /// </summary>
    public List<FamilyReportModel> ModelElements { get; set; } 
    public UiFamillyReportModel UiModel { get; set; }
    public List<CategoryData2> Categories { get; set; } = new List<CategoryData2>();
    public Category SelectedCategory { get; set; } 
    /// <summary>
    /// AllTypes, AllParameters and AllFamilies are unions over every processed item, kept distinct
    /// while filling and sorted at the end of each run.
    /// </summary>
    public List<string> AllTypes { get; set; } = new List<string>();
    public List<string> AllParameters { get; set; } = new List<string>();
    public List<string> AllFamilies { get; set; } = new List<string>();
    /// <summary>
    /// The last document opened by ExecuteForFiles; it stays open until the next file has been
    /// activated.
    /// </summary>
    private Document _tmpDoc;
    private View _firstView;
    private string _path = string.Empty;
    public FamilyReportController(UIApplication uiapp) : base(uiapp)
    {
      ModelElements = new List<FamilyReportModel>();

      // LoadSettings reads Categories, so this call has to come first.
      ReadData();
      LoadSettings();
    }

    public override void LoadSettings()
    {
      var jsonString = Properties.Settings.Default.UiFamillyReportModel;
      UiModel = UiFamillyReportModel.LoadJson(jsonString);

      // Matches on Category.GetHashCode, the same value SaveSettings stores, and skips entries
      // with no CategoryObj.
      var cat = Categories
        .Where(c => c.CategoryObj is not null && c.CategoryObj.GetHashCode() == UiModel.SelectedCategoryId)
        .FirstOrDefault();

      if (cat != null)
      {
        SelectedCategory = cat.CategoryObj;
      }
      else
      {
        // Categories always ends with the ".rfa" entry appended in ReadData, so First() has an
        // item even when no model category matched. With model categories present, it returns the
        // alphabetically first one.
        SelectedCategory = Categories.First().CategoryObj;
      }
    }

    public override void SaveSettings()
    {
      UiModel.SelectedCategoryId = SelectedCategory.GetHashCode();
      var jsonString = UiModel.GetJson();
      Properties.Settings.Default.UiFamillyReportModel = jsonString;
      Properties.Settings.Default.Save();
    }

    public override void Execute()
    {
      Logs.Clear();

      AllTypes.Clear();
      AllParameters.Clear();
      AllFamilies.Clear();
      ModelElements = new List<FamilyReportModel>();

      // Only FamilyInstance elements from this result are reported; other element types are passed
      // over silently.
      var elements = Selection.GetFromModel(Doc, SelectedCategory.ToBuiltinCategory());
      Selection.GetFamilies(Doc, new BuiltInCategory[] { SelectedCategory.ToBuiltinCategory() });

      foreach (var e in elements)
      {
        try
        {
          if (e is FamilyInstance fi)
          {
            var ffModel = new FamilyReportModel(fi, 1);
            // Only the first model with a given name is stored. For example, two instances of the
            // same family produce one entry.
            var existFF = ModelElements.Where(me => me.Name.IsEqualTo(ffModel.Name)).FirstOrDefault();
            if(existFF is null)
            {
              ModelElements.Add(ffModel);
            }
            // Except is set-based, so it removes both items already collected and repeats within
            // the source. With AllTypes ["A","B"] and Types ["B","C","C"], only "C" is added.
            AllTypes.AddRange(ffModel.Types.Except(AllTypes));
            AllParameters.AddRange(ffModel.Parameters.Except(AllParameters));
            AllFamilies.AddRange(ffModel.Families.Select(f => f.Name).Except(AllFamilies));
          }
        }
        catch (Exception ex)
        {
          // The element name is recorded so the failed item can be traced, and the loop continues
          // with the next element.
          Logs.Add(new LogModel(ex.Message, LogLevel.Exception) { FileName = e.Name });
        }
      }

      AllTypes.Sort();
      AllParameters.Sort();
      AllFamilies.Sort();
    }

    public void ExecuteForFiles(List<string> files)
    {
      Logs.Clear();

      AllTypes.Clear();
      AllParameters.Clear();
      AllFamilies.Clear();
      ModelElements = new List<FamilyReportModel>();

      Selection.GetFromModel(Doc, SelectedCategory.ToBuiltinCategory());
      // The active view and path of the host model are captured before any family file is
      // activated.
      _firstView = ActiveView;
      _path = Doc.PathName;
      
      Selection.GetFamilies(Doc, new BuiltInCategory[] { SelectedCategory.ToBuiltinCategory() });

      foreach (var file in files)
      {
        try
        {
          // Each file becomes the active document. That is why the previous one can be closed
          // below: Revit does not allow closing the active document.
          var tmpDoc = UiApp.OpenAndActivateDocument(file).Document;
          // The file name without its extension becomes the model name, and the duplicate check
          // below compares against it.
          var ffModel = new FamilyReportModel(tmpDoc, Path.GetFileNameWithoutExtension(tmpDoc.PathName), 1);
          var existFF = ModelElements.Where(me => me.Name.IsEqualTo(ffModel.Name)).FirstOrDefault();
          if(existFF is null)
          {
            ModelElements.Add(ffModel);
          }
          AllTypes.AddRange(ffModel.Types.Except(AllTypes));
          AllParameters.AddRange(ffModel.Parameters.Except(AllParameters));
          AllFamilies.AddRange(ffModel.Families.Select(f => f.Name).Except(AllFamilies));
          // Closes the previously opened file without saving. The last file in the list stays open
          // and active after the loop.
          if (_tmpDoc != null)
          {
            _tmpDoc.Close(false);
          }
          _tmpDoc = tmpDoc;
        }
        catch (Exception ex)
        {
          // The full file path is logged. If opening fails, _tmpDoc keeps pointing at the previous
          // file.
          Logs.Add(new LogModel(ex.Message, LogLevel.Exception) { FileName = file });
        }
      }

      AllTypes.Sort();
      AllParameters.Sort();
      AllFamilies.Sort();
    }

    public override void ReadData()
    {
      // Built-in category values the report supports, compared below against each document
      // category's hash code.
      List<long> bics = new List<long>();
      bics.Add((long)BuiltInCategory.OST_DuctTerminal.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_CableTrayFitting.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_Casework.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_Columns.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_CommunicationDevices.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_ConduitFitting.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_DataDevices.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_DetailComponents.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_Doors.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_DuctAccessory.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_DuctFitting.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_ElectricalEquipment.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_ElectricalFixtures.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_Entourage.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_FireAlarmDevices.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_Furniture.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_FurnitureSystems.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_GenericModel.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_LightingDevices.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_MechanicalEquipment.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_NurseCallDevices.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_Parking.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_PipeAccessory.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_PipeFitting.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_Planting.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_PlumbingFixtures.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_SecurityDevices.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_SpecialityEquipment.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_Sprinklers.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_StructuralColumns.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_StructuralFraming.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_TelephoneDevices.GetHashCodeEx());
      bics.Add((long)BuiltInCategory.OST_Windows.GetHashCodeEx());

      foreach (Category c in Doc.Settings.Categories)
      {
        // c.GetHashCode() is an int and widens to long for Contains, so categories match when the
        // two values are equal.
        if (bics.Contains(c.GetHashCode()))
        {
          Categories.Add(new CategoryData2(c));
        }
      }
      Categories = Categories.OrderBy(c => c.CategoryNameProperty).ToList();
      // Added after sorting so the entry for picking family files stays last in the list.
      Categories.Add(new CategoryData2(".rfa", "<From HDD>".Translate()));
    }
  }
}
