/*
 * Drives tag placement in the active Revit view and keeps the tag settings that feed it.
 * LoadSettings reads the UI model from application settings and puts a blank combo at index 0;
 * SaveSettings and ExportDefinitions take that entry off before serializing. For each selected tag
 * model, Execute finds the tag family symbol by category and name and gathers elements from the
 * current selection or the whole view. It then handles existing tags and creates an IndependentTag
 * per element, moved onto the instance point and then by the model's offset. Import merges
 * definitions and combos by name.
 */
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Create.Tags.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using p = Mitero.RevitXT.Properties;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Create.Tags.Controllers;

using View = Autodesk.Revit.DB.View;
using Messages = Mitero.Library.Messages;

internal class TagController : RvtController
{
  public List<CategoryData2> Categories { get; set; }

  public List<TagOrientation> Orientations { get; set; }

  public List<FamilyTagModel> TagFamilies { get; set; }

  public List<FamilySymbolTagModel> TagSymbols { get; set; }

  public UiTagModel UiModel { get; set; }

  public List<TagModel> SelectedTagModels { get; set; }

  public TagController(UIApplication uiapp) : base(uiapp)
  {
    Categories = [];
    Orientations = [];
    TagFamilies = [];
    TagSymbols = [];
    SelectedTagModels = [];
    LoadSettings();
    ReadData();

    View view = Doc.ActiveView;
    // Tagging is allowed only in plan views, section views, or 3D views whose orientation is
    // locked.
    IsValid = view is ViewPlan || view is ViewSection || (view is View3D v3 && v3.IsLocked);
  }

  public override void LoadSettings()
  {
    string str = p.Settings.Default.UiTagModel;
    UiModel = UiTagModel.LoadJson(str);

    // The blank entry at index 0 is an empty choice for the combo list; SaveSettings removes index
    // 0 on the assumption that this entry is still there.
    UiModel.TagCombos.Insert(0, new TagComboModel { Name = string.Empty });
    foreach (TagModel def in UiModel.Definitions)
      def.Upgrade();

    // Keeps at least one definition, so an empty or fresh settings string still yields a usable
    // model.
    if (UiModel.Definitions.Count == 0)
      AddDefaultDefinition();
  }

  public void AddDefaultDefinition()
  {
    string msg = "Default".Translate();
    UiModel.Definitions.Add(new TagModel { Name = msg });
  }

  public override void SaveSettings()
  {
    UiModel.TagCombos.RemoveAt(0);
    string json = UiModel.GetJson();
    p.Settings.Default.UiTagModel = json;
    p.Settings.Default.Save();
  }

  public override void Execute()
  {
    Execute(ActiveView);
  }

  public void Execute(View view)
  {
    // The default 3D view is what IsElementVisible probes against; plan views need no such view
    // because IsElementVisible returns before using it.
    View v3d = Doc.GetDefault3DView(string.Empty);

    if (v3d != null || view is ViewPlan)
    {
      View3D view3D = v3d as View3D;

      foreach (var tm in SelectedTagModels)
      {

        // Tag models whose category and tag name match no loaded symbol are skipped.
        FamilySymbolTagModel? fsm = GetTagFamilySymbol(tm.SelectedCategory, tm.TagName);

        if (fsm != null)
        {
          var allViewElements = Selection.GetVisibleInView(Doc, view);

          List<Element> elems = null;
          // With nothing selected, every element of the tag's category in the view is taken;
          // otherwise the selection is kept only where an element's value equals GetHashCodeEx of
          // the taggable category.
          if (RvtSelection.GetCount() == 0)
          {
            elems = Selection.GetFromView(Doc, view, fsm.TaggableBic);
          }
          else
          {
            Func<Int64, bool> filter = (x =>
              x == fsm.TaggableBic.GetHashCodeEx());

            elems = Selection.FilterSelectionSet(RvtSelection, filter, Doc);
          }

          foreach (Element e in elems)
          {
            FamilyInstance? fi = e as FamilyInstance;
            BoundingBoxXYZ bb = e.get_BoundingBox(view);

            // Unless AlwaysCreate is set, tags already in this view on the element decide the
            // outcome: with DeleteExisting they are deleted and a new tag follows, otherwise the
            // element is skipped.
            if (!tm.AlwaysCreate)
            {
              var tix = e.GetDependentElements(new ElementClassFilter(typeof(IndependentTag)))
                .Where(x => Doc.GetById(x).OwnerViewId == view.Id);

              if (tix.Any())
              {
                if (tm.DeleteExisting)
                  Doc.Delete(tix.ToList());
                else
                  continue;
              }
            }

            // Elements with no bounding box in this view get no tag. A tag is made when the
            // element passes IsElementVisible, or for every element when
            // IgnorePerpendicularElements is off.
            if (bb != null)
            {
              // Check if any elements are in the middle of view and whether it's a valid tag option

              if (IsElementVisible(e, view, view3D, allViewElements, bb) || !tm.IgnorePerpendicularElements)
              {
                // Create Tags
                IndependentTag it = Doc.CreateIndependentTag(view, e, tm.SelectedTagOrientation, bb.GetMidPoint(), fsm.FamilySymbol);

                // For a point-based family instance, the tag head is moved by the gap between the
                // insertion point and the head. For example, point (10,5,0) and head (8,5,0) shift
                // it by (2,0,0).
                if (fi != null)
                {
                  Location l = fi.Location;

                  if (l != null)
                  {
                    var i = l as LocationPoint;
                    if (i != null)
                      it.MoveElement(Doc, (i.Point - it.TagHeadPosition));
                  }
                }

                // The offset from GetOffsetPoint comes after the move to the location point, so it
                // adds to the point position, not the bounding box midpoint.
                it.HasLeader = tm.HasLeader;
                it.MoveElement(Doc, tm.GetOffsetPoint(e));
              }
            }
          }

        }
      }
    }
  }

  /// <summary>
  /// Returns true for area, ceiling, engineering and floor plans. In other views it probes the
  /// bounding box min, max and midpoint along the view direction with GetAnyClosestElement. The
  /// result is false only if all three probes hit elements in the view's visible list. Example: min
  /// and max hit visible elements but the midpoint finds nothing, so ide stays null and the result
  /// is true.
  /// </summary>
  private bool IsElementVisible(Element e, View view, View3D v3, List<Element> viewElements, BoundingBoxXYZ bb)
  {
    if (view.ViewType == ViewType.AreaPlan ||
        view.ViewType == ViewType.CeilingPlan ||
        view.ViewType == ViewType.EngineeringPlan ||
        view.ViewType == ViewType.FloorPlan)
    { return true; }

    XYZ direction = view.ViewDirection;

    Element? minE = null;
    e.GetAnyClosestElement(bb.Min, v3, direction, out minE);

    Element? minc = null;
    if (minE != null)
      minc = viewElements.Where(e1 => minE.Id == e1.Id).FirstOrDefault();

    Element? maxE = null;
    e.GetAnyClosestElement(bb.Max, v3, direction, out maxE);

    Element? maxe = null;
    if (maxE != null)
      maxe = viewElements.Where(e1 => maxE.Id == e1.Id).FirstOrDefault();

    Element? midE = null;
    e.GetAnyClosestElement(bb.GetMidPoint(), v3, direction, out midE);

    Element? ide = null;
    if (midE != null)
      ide = viewElements.Where(e1 => midE.Id == e1.Id).FirstOrDefault();

    return minc == null || maxe == null || ide == null;
  }

  private bool IsReferenceInList(ReferenceWithContext refContext, List<Element> viewElements)
  {
    if (refContext != null)
    {
      Reference ref1 = refContext.GetReference();
      Element elemInRefDoc = Doc.GetElementFromDocument(ref1);
      if (ref1 != null && viewElements.Where(e1 => e1.Id == elemInRefDoc.Id).First() != null)
        return true;
    }

    return false;
  }

  /// <summary>
  /// Yields an empty string when no category has the given index.
  /// </summary>
  internal string GetCategoryText(Int64 id)
  {
    CategoryData2? c2 = Categories.Where(c => c.CategoryIndexProperty == id).FirstOrDefault();

    if(c2 != null)
      return c2.CategoryNameProperty;

    return String.Empty;
  }

  /// <summary>
  /// Matches on the enum's integer value and returns its description, or an empty string if no
  /// orientation matches.
  /// </summary>
  internal string GetOrientationText(int index)
  {
    foreach (TagOrientation to in Orientations)
    {
      if ((int)to == index)
        return to.ToDescription();
    }

    return String.Empty;
  }

  internal Int64 GetCategoryId(object selected)
  {
    CategoryData2? cd = selected as CategoryData2;

    if (cd != null)
      return cd.CategoryIndexProperty;

    // Anything other than CategoryData2 falls back to the hash code of InvalidElementId.
    return ElementId.InvalidElementId.GetHashCode();
  }

  internal int GetOrientationId(int index)
  {
    // Indexes at or beyond Count give the same InvalidElementId hash fallback as GetCategoryId.
    if (index < Orientations.Count)
      return (int)Orientations[index];

    return ElementId.InvalidElementId.GetHashCode();
  }

  internal TagOrientation GetOrientation(int index)
  {
    if (index < Orientations.Count)
      return Orientations[index];

    // Out-of-range indexes default to Horizontal.
    return TagOrientation.Horizontal;
  }

  /// <summary>
  /// Compares each symbol model's ToString with the name through IsEqualTo and returns the first
  /// match. Calling GetTagFamilySymbols rebuilds TagSymbols as a side effect.
  /// </summary>
  internal FamilySymbolTagModel? GetTagFamilySymbol(Int64 index, String syName)
  {
    if (GetTagFamilySymbols(index) is List<FamilySymbolTagModel> lx)
    {
      foreach (FamilySymbolTagModel fsm in lx)
      {
        if (fsm.ToString().IsEqualTo(syName))
          return fsm;
      }
    }

    return null;
  }

  internal object GetTagFamilySymbols(Int64 index)
  {
    // TagSymbols is replaced on every call, so it only holds the symbols of the most recently
    // asked category.
    TagSymbols = new List<FamilySymbolTagModel>();
    foreach (FamilyTagModel t2 in TagFamilies.Where(t => t.TaggableCategoryId == index))
    {
      foreach (FamilySymbol fs in t2.Family.GetFamilySymbols())
      {
        // One model is added for each symbol of each family whose taggable category matches, and
        // each carries that family's name and category.
        TagSymbols.Add(new FamilySymbolTagModel(fs, t2.Name, t2.TaggableCategoryId, t2.TaggableBic));
      }
    }

    return TagSymbols;
  }

  internal void ExportDefinitions()
  {
    var sfd = new SaveFileDialog
    {
      Title = "Save Tag Definitions".Translate(),
      DefaultExt = "json",
      Filter = "Tag Definitions (*.json)|*.json".Translate(),
      AddExtension = true,
      OverwritePrompt = true,
      RestoreDirectory = true
    };

    var result = sfd.ShowDialog();
    if (result == DialogResult.OK)
    {
      // Write the string to a file.
      TagComboModel blank = UiModel.TagCombos[0];
      // The blank combo is taken out so it is not written to the file. The finally block puts it
      // back at index 0 even if serialization throws, keeping the list in the shape SaveSettings
      // expects.
      UiModel.TagCombos.RemoveAt(0);
      string json;
      try
      {
        json = JsonConvert.SerializeObject(UiModel, Formatting.Indented);
      }
      finally
      {
        UiModel.TagCombos.Insert(0, blank);
      }

      // The file is written only after the list is restored, so a write failure leaves the
      // in-memory model unchanged.
      using (StreamWriter wr = new StreamWriter(sfd.FileName))
      {
        wr.Write(json);
      }
    }
  }

  internal void ImportDefinitions(Form form)
  {
    var wd = new OpenFileDialog
    {
      Title = Locale._T("Import Assembly View Definition"),
      DefaultExt = "json",
      Filter = Locale._T("Assembly Views (*.json)|*.json"),
      AddExtension = true,
      RestoreDirectory = true
    };

    var result = wd.ShowDialog();
    if (result == DialogResult.OK)
    {
      using (StreamReader wr = new StreamReader(wd.FileName))
      {
        var uixModel = JsonConvert.DeserializeObject<UiTagModel>(wr.ReadToEnd()) as UiTagModel;
        foreach (TagModel def in uixModel.Definitions)
        {
          // An imported definition is added only when no existing definition shares its name under
          // IsEqualTo; on a clash the existing one is kept as is.
          if (UiModel.Definitions.Where(d => d.Name.IsEqualTo(def.Name)).FirstOrDefault() == null)
            UiModel.Definitions.Add(def);
        }

        foreach (TagComboModel tgm in uixModel.TagCombos)
        {
          bool toAdd = false;

          TagComboModel tcm = UiModel.TagCombos.Where(t1 => t1.Name.IsEqualTo(tgm.Name)).FirstOrDefault();

          // A combo with a new name is built fresh and appended. For an existing name the user is
          // asked, and any answer other than Yes leaves that combo untouched.
          if (tcm == null)
          {
            tcm = new TagComboModel();
            toAdd = true;
          }
          else
          {
            var dr = Messages.ShowYesNo(form, "Overwrite".Translate(), String.Format("Definition with name {0} exists. Overwrite?", tgm.Name));
            if (dr != DialogResult.Yes)
              tcm = null;
          }

          if (tcm != null)
          {
            tcm.Name = tgm.Name;
            // An overwritten combo keeps its object and position in the list; only its name and
            // selected models are replaced by the imported ones.
            tcm.SelectedModels.Clear();
            foreach (string str in tgm.SelectedModels)
              tcm.SelectedModels.Add(str);

            if (toAdd)
              UiModel.TagCombos.Add(tcm);
          }
        }
      }
    }
  }
}
