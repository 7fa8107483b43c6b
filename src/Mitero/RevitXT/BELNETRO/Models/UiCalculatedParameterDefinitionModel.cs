/*
 * Describes one calculated parameter rule: which elements to pick, which parameter or action to
 * target and which formula to apply, persisted as JSON through its opted-in properties. Select
 * turns the chosen selection option into a list of elements from the active document.
 * GetJsonFormula packs the target and formula into a one-pair JSON string. Upgrade brings a loaded
 * rule to the current version, and LoadDefault supplies a starter list of sample rules.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Extensions;
using System;
using System.Collections.Generic;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Mitero.RevitXT.BELNETRO.Models
{
  [Obfuscation(Exclude = false, Feature = "renaming", ApplyToMembers = true)]
  [JsonObject(MemberSerialization.OptIn)]
  public class UiCalculatedParameterDefinitionModel : ICloneable
  {
    //----- names of family documents specifications properties -----

    public const string NAME_PROPERTY = @"Name";
    /// <summary>
    /// The constructor stamps this on new rules; a rule read from JSON keeps its stored number
    /// until Upgrade runs.
    /// </summary>
    private const int VERSION_NUMBER = 3;

    //----- constructors -----

    public UiCalculatedParameterDefinitionModel()
    {
      Version = VERSION_NUMBER;
      RunOnDocumentChange = false;
    }

    //----- properties -----

    [JsonProperty] public string Name { get; set; }

    // version number
    [JsonProperty] internal int Version { get; set; }
    [JsonProperty] public string Parameter { get; set; }
    [JsonProperty] public PropertySelectT SelectionOption { get; set; }
    [JsonProperty] public long CategoryIndex { get; set; }
    [JsonProperty] public string FilterName { get; set; }
    [JsonProperty] public string SelectionFilterName { get; set; }
    [JsonProperty] public string ParameterFilterName { get; set; }
    [JsonProperty] public string Formula { get; set; }
    [JsonProperty] public bool Checked { get; set; }
    [JsonProperty] public bool RunOnDocumentChange { get; set; }

    //----- upgrade from different versions -----

    public void Upgrade()
    {
      var ver = Version;
      switch (ver)
      {
        // Version 1 rules held the selection filter name in FilterName; it moves only when
        // SelectionFilterName is still empty, so a value already there wins and FilterName is left
        // as it was.
        case 1:
          // upgraded from version 1 to 2;
          // fixes misnamed FilterName property
          if (SelectionFilterName.IsEmpty())
          {
            SelectionFilterName = FilterName;
            FilterName = string.Empty;
          }
          Version = VERSION_NUMBER;
          break;

        // Every other stored version, including 2, is raised to the current number with no data
        // change.
        default:
          Version = VERSION_NUMBER;
          break;
      }
    }

    /// <summary>
    /// The bic argument is used only by the Model and View options, and each filter name only by
    /// its own option; CategoryIndex is not read here.
    /// </summary>
    internal List<Element> Select(UIDocument uidoc, BuiltInCategory bic, string parameterFilterName, string selectionFilterName)
    {
      var sel = SelectionOption;
      switch (sel)
      {
        case PropertySelectT.Model:
          return Selection.GetFromModel(uidoc.Document, bic);

        case PropertySelectT.View:
          return Selection.GetFromActiveView(uidoc.Document, bic);

        case PropertySelectT.ParameterFilter:
          var elements = new List<Element>();
          
          // The view filter is looked up by name and gives an empty result when not found; each of
          // its categories is searched model-wide, categories that don't resolve are skipped, and
          // an element is kept only when it passes the filter's element filter.
          var filterelementViewFilter = uidoc.Document.GetViewFilterElement(parameterFilterName);

          if (filterelementViewFilter != null)
          {
            var catIds = filterelementViewFilter.GetCategories();
            foreach (var catId in catIds)
            {
              var cat = catId.ToCategory(uidoc);
              if (cat != null)
              {
                var elems = Selection.GetFromModel(uidoc.Document, cat.ToBuiltinCategory());
                foreach(var elem in elems)
                {
                  if (filterelementViewFilter.GetElementFilter().PassesFilter(elem))
                  {
                    elements.Add(elem);
                  }
                }
              }
            }
          }
          return elements;

        case PropertySelectT.SelectionFilter:
          var test = new List<Element>();

          // The selection filter's stored ids are resolved one by one, and ids that return no
          // element are dropped.
          var filterelement = uidoc.Document.GetSelectionFilterElement(selectionFilterName);
          var ids = filterelement.GetElementIds();
          foreach (var idtest in ids)
          {
            var ele = uidoc.Document.GetElementFromDocument(idtest);
            if (ele != null)
            {
              test.Add(ele);
            }
          }
          return test;

        case PropertySelectT.Selection:
          return uidoc.Selection.GetElements(uidoc.Document);
      }
      // Any option not handled above yields an empty list.
      return new List<Element>();
    }

    //----- local functions -----

    internal string GetJsonFormula()
    {
      // Values are inserted as they are; for example Parameter Mark and Formula Renumber('Y-X-Z')
      // give {"Mark":"Renumber('Y-X-Z')"}.
      return @"{"
        .ConcatWith(string.Format(@"""{0}"":""{1}""", Parameter, Formula))
        .ConcatWith(@"}");
    }

    public object Clone()
    {
      // The copy is shallow: reference-typed property values are shared with the original, not
      // duplicated.
      return this.MemberwiseClone();
    }

    /// <summary>
    /// Builds a new list of nine sample rules, each unchecked and at the current version through
    /// the constructor; Parameter holds either a parameter name or a word such as SetColor or
    /// MessageBox. The two MessageBox rules use the Selection option, where Select ignores the
    /// category, so their curtain panel CategoryIndex has no effect on what they pick.
    /// </summary>
    internal static List<UiCalculatedParameterDefinitionModel> LoadDefault()
    {
      return new List<UiCalculatedParameterDefinitionModel>()
      {
        new UiCalculatedParameterDefinitionModel()
        {
          Name = @"Change Family And Type",
          Parameter = @"SetFamilyAndType",
          SelectionOption = PropertySelectT.Model,
          CategoryIndex = BuiltInCategory.OST_DuctTerminal.GetHashCodeEx(),
          Formula = @"if([Flow]>300,'M_Supply Diffuser: 600','')",
          Checked = false
        },
        new UiCalculatedParameterDefinitionModel()
        {
          Name = @"Renumber Air Terminals by Location",
          Parameter = @"Mark",
          SelectionOption = PropertySelectT.Model,
          CategoryIndex = BuiltInCategory.OST_DuctTerminal.GetHashCodeEx(),
          Formula = @"Renumber('Y-X-Z')",
          Checked = false
        },
        new UiCalculatedParameterDefinitionModel()
        {
          Name = @"Colorize Curtain Panels w<500",
          Parameter = @"SetColor",
          SelectionOption = PropertySelectT.Model,
          CategoryIndex = BuiltInCategory.OST_CurtainWallPanels.GetHashCodeEx(),
          Formula = @"if([Width]<501,'255,0,0','')",
          Checked = false
        },
        new UiCalculatedParameterDefinitionModel()
        {
          Name = @"Report Duct Length",
          Parameter = @"MessageBox",
          SelectionOption = PropertySelectT.Selection,
          CategoryIndex = BuiltInCategory.OST_CurtainWallPanels.GetHashCodeEx(),
          Formula = @"sumparams([Length], [Duct Length 1], [Duct Length 2], [Duct Length 3])",
          Checked = false
        },
        new UiCalculatedParameterDefinitionModel()
        {
          Name = @"Where's my column?",
          Parameter = @"MessageBox",
          SelectionOption = PropertySelectT.Selection,
          CategoryIndex = BuiltInCategory.OST_CurtainWallPanels.GetHashCodeEx(),
          Formula = @"Level([Base Level], [Name])",
          Checked = false
        },
        new UiCalculatedParameterDefinitionModel()
        {
          Name = @"Count Windows on Host",
          Parameter = @"Host(Comments)",
          SelectionOption = PropertySelectT.Model,
          CategoryIndex = BuiltInCategory.OST_Windows.GetHashCodeEx(),
          Formula = @"Count('Host')",
          Checked = false
        },
        new UiCalculatedParameterDefinitionModel()
        {
          Name = @"Count Air Terminals in Space",
          Parameter = @"Space('Comments')",
          SelectionOption = PropertySelectT.Model,
          CategoryIndex = BuiltInCategory.OST_DuctTerminal.GetHashCodeEx(),
          Formula = @"Count('Space')",
          Checked = false
        },
        new UiCalculatedParameterDefinitionModel()
        {
          Name = @"Fire Rating from Wall",
          Parameter = @"Comments",
          SelectionOption = PropertySelectT.Model,
          CategoryIndex = BuiltInCategory.OST_Windows.GetHashCodeEx(),
          Formula = @"Host([Fire Rating])",
          Checked = false
        },
        new UiCalculatedParameterDefinitionModel()
        {
          Name = @"Update from ProjectInfo",
          Parameter = @"Thickness",
          SelectionOption = PropertySelectT.Model,
          CategoryIndex = BuiltInCategory.OST_CurtainWallPanels.GetHashCodeEx(),
          Formula = @"ProjectInfo([Panel Thickness])",
          Checked = false
        }
      };
    }
  }
}
