/*
 * Holds an ordered list of calculated parameter rules and their shared settings, and stores both
 * as JSON strings in the application settings. The constructor reads the document's categories and
 * filter elements, then loads the settings. When nothing is stored, loading falls back to the
 * default rules, and each loaded model is upgraded. Rules are keyed by Name: adding or importing a
 * rule whose name already exists replaces it in place. Execute selects the elements for one rule
 * and applies its formula inside one transaction.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.BELNETRO.Models;
using Mitero.RevitXT.BELNETRO.Properties;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Newtonsoft.Json;
using File = System.IO.File;
using Settings = Mitero.RevitXT.BELNETRO.Properties.Settings;

namespace Mitero.RevitXT.BELNETRO.Controllers
{
  // Keeps the calculated parameter rules (definitions) of CalculatedParameterDefinitionForm and runs them.
  internal class CalculatedParameterDefinitionController : RvtController
  {
    public CalculatedParameterDefinitionController(UIApplication uiapp)
      : base(uiapp)
    {
      ReadData();
      LoadSettings();
    }

    //----- properties -----

    public List<UiCalculatedParameterDefinitionModel> UiModels { get; private set; }

    public UiCalculatedParameterSettingsModel UiSettingsModel { get; private set; }

    public List<CategoryData2> Categories { get; private set; }

    public string CategoryDisplayMember
    {
      get { return CategoryData2.CATEGORY_NAME_PROPERTY; }
    }

    public List<ParameterFilterElement> ParameterFilterMembers { get; private set; }

    public List<SelectionFilterElement> SelectionFilterMembers { get; private set; }

    //----- settings -----

    public override void ReadData()
    {
      // Categories are sorted by name; CategoryDisplayMember gives the property name a list
      // control uses to show them.
      Categories = Doc.Settings.Categories.Cast<Category>()
        .Select(c => new CategoryData2(c))
        .OrderBy(c => c.CategoryNameProperty)
        .ToList();
      ParameterFilterMembers = new FilteredElementCollector(Doc).OfClass(typeof(ParameterFilterElement)).Cast<ParameterFilterElement>().ToList();
      SelectionFilterMembers = new FilteredElementCollector(Doc).OfClass(typeof(SelectionFilterElement)).Cast<SelectionFilterElement>().ToList();
    }

    public override void LoadSettings()
    {
      var json = Settings.Default.UiCalculatedParameterDefinitionModel;
      // A missing or empty stored string gives the default rules; otherwise the stored list is
      // deserialized.
      UiModels = string.IsNullOrEmpty(json)
        ? UiCalculatedParameterDefinitionModel.LoadDefault()
        : JsonConvert.DeserializeObject<List<UiCalculatedParameterDefinitionModel>>(json);
      // Upgrade runs on every model, whether it came from the defaults or from storage.
      UiModels.ForEach(m => m.Upgrade());

      json = Settings.Default.UiCalculatedParameterSettingsModel;
      UiSettingsModel = string.IsNullOrEmpty(json)
        ? new UiCalculatedParameterSettingsModel()
        : JsonConvert.DeserializeObject<UiCalculatedParameterSettingsModel>(json);
      UiSettingsModel.Upgrade();
    }

    public override void SaveSettings()
    {
      Settings.Default.UiCalculatedParameterDefinitionModel = JsonConvert.SerializeObject(UiModels);
      Settings.Default.UiCalculatedParameterSettingsModel = JsonConvert.SerializeObject(UiSettingsModel);
      // Save writes the user settings to disk; the two assignments above only change the values in
      // memory.
      Settings.Default.Save();
    }

    public bool GetRunCalculatedParameterOnDocumentChanged()
    {
      return Settings.Default.RunCalculatedParameterOnDocumentChanged;
    }

    public void SetRunCalculatedParameterOnDocumentChanged(bool run)
    {
      // Only the in-memory value changes; it is stored on disk at the next SaveSettings call.
      Settings.Default.RunCalculatedParameterOnDocumentChanged = run;
    }

    //----- rules -----

    public void InitializeLogs()
    {
      CalculatedParameterModel.InitializeLogs();
    }

    // Evaluates the rule's formula on the elements that its selection option picks.
    public void Execute(UiCalculatedParameterDefinitionModel uiModel)
    {
      // CategoryIndex is cast straight to BuiltInCategory, so it must hold that enum's integer
      // value.
      var elements = uiModel.Select(UiDoc, (BuiltInCategory)uiModel.CategoryIndex, uiModel.ParameterFilterName, uiModel.SelectionFilterName);
      using (var transaction = new MyTransaction(Doc))
      {
        transaction.Start($"{Msg.ProductName}: {uiModel.Name}");
        // The sum and count parameters are cleared inside the same transaction as the update, so
        // both changes are committed together.
        CalculatedParameterModel.ClearSumCountParameters();
        CalculatedParameterModel.Update(UiApp, elements, uiModel.GetJsonFormula());
        transaction.Commit();
      }
    }

    public void RemoveModel(UiCalculatedParameterDefinitionModel uiModel)
    {
      UiModels.Remove(uiModel);
    }

    public void AddOrUpdate(UiCalculatedParameterDefinitionModel uiModel)
    {
      // Names are matched exactly and case-sensitively, and a match is replaced at its current
      // position.
      var index = UiModels.FindIndex(m => m.Name == uiModel.Name);
      if (index < 0)
      {
        UiModels.Add(uiModel);
      }
      else
      {
        UiModels[index] = uiModel;
      }
    }

    // Moves the rule at index one place up or down and returns its new index.
    public int SwapItems(int index, bool up)
    {
      // For example, index 2 moved up swaps with 1 and returns 1; index 0 moved up gives -1, which
      // is out of range, so the list is unchanged and 0 is returned.
      var other = up ? index - 1 : index + 1;
      if (other < 0 || other >= UiModels.Count)
      {
        return index;
      }
      var item = UiModels[index];
      UiModels[index] = UiModels[other];
      UiModels[other] = item;
      return other;
    }

    public void LoadDefault()
    {
      // Replaces every rule, including ones the user added; the change is stored only when
      // SaveSettings runs.
      UiModels = UiCalculatedParameterDefinitionModel.LoadDefault();
    }

    public void ImportDefinitions(string fileName)
    {
      var models = JsonConvert.DeserializeObject<List<UiCalculatedParameterDefinitionModel>>(File.ReadAllText(fileName));
      foreach (var model in models)
      {
        // Imported rules are upgraded and merged by name, and existing rules with other names
        // stay. If a name repeats in the file, the later entry wins.
        model.Upgrade();
        AddOrUpdate(model);
      }
    }

    public void ExportDefinitions(string fileName)
    {
      ExportDefinitions(fileName, UiModels);
    }

    public void ExportDefinitions(string fileName, List<UiCalculatedParameterDefinitionModel> models)
    {
      // Writes indented JSON in the same list format that ImportDefinitions reads.
      File.WriteAllText(fileName, JsonConvert.SerializeObject(models, Formatting.Indented));
    }
  }
}
