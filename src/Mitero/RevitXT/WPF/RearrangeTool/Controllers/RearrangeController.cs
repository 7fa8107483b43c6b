/*
 * Collects the selected tags into models, restores the dialog settings and moves the tags so their
 * heads share one coordinate. The constructor reads the selection before it loads settings, and it
 * marks itself initialized only when at least two valid tags are found. Each align call moves the
 * tags in the document and then rereads the selection, so the models show the new positions.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.WPF.Properties;
using Mitero.RevitXT.WPF.RearrangeTool.Models;
using Settings = Mitero.RevitXT.WPF.Properties.Settings;

namespace Mitero.RevitXT.WPF.RearrangeTool.Controllers;

internal class RearrangeController : RvtController
{
    public RearrangeController(UIApplication uiapp) : base(uiapp)
    {
        ModelElements = new List<RearrangeModel>();
        ReadData();
        LoadSettings();
        IsInitialized = ModelElements.Count >= 2;
    }

    public List<RearrangeModel> ModelElements { get; set; }
    public UiRearrangeModel UiModel { get; set; }

    public override void LoadSettings()
    {
        var uiModelJson = Settings.Default.UiRearrangeModel;
        UiModel = UiRearrangeModel.LoadJson(uiModelJson);
    }

    public override void SaveSettings()
    {
        var uiModelJson = UiModel.GetJson();
        Settings.Default.UiRearrangeModel = uiModelJson;
        Settings.Default.Save();
    }

    public override void ReadData()
    {
        ModelElements.Clear();
        foreach (var item in RvtSelection.GetElements(Doc))
        {
            var modelItem = new RearrangeModel(item);
            if (modelItem.IsValid)
                ModelElements.Add(modelItem);
        }
    }


    internal void AlignVertical(bool minimum)
    {
        // Sorting by bounding box top picks the reference tags: with heads at Y 2, 5 and 9 in that
        // order, minimum moves them by 0, -3 and -7, otherwise by 7, 4 and 0.
        ModelElements = ModelElements.OrderBy(x => x.BBox.Max.Y).ToList();
        var aveY1 = ModelElements.First().TagPosition.Y;
        var aveY2 = ModelElements.Last().TagPosition.Y;
        var step = (aveY2 - aveY1) / (ModelElements.Count - 1);

        var x1 = ModelElements.First().TagPosition.X;

        for (var i = 0; i < ModelElements.Count; i++)
        {
            var item = ModelElements[i];
            var x = new XYZ(0, (minimum ? aveY1 : aveY2) - item.TagPosition.Y, 0);

            // Only the Y offset is nonzero, so each tag keeps its X while its head lands on the
            // chosen Y.
            item.ITag.MoveElement(Doc, x);
        }

        // Rebuilding the models refreshes the positions and boxes that the move left stale.
        ReadData();
    }

    internal void AlignHorizontal(bool minimum)
    {
        ModelElements = ModelElements.OrderBy(x => x.BBox.Max.X).ToList();
        var aveX1 = ModelElements.First().TagPosition.X;
        var aveX2 = ModelElements.Last().TagPosition.X;
        var step = (aveX2 - aveX1) / (ModelElements.Count - 1);

        var y1 = ModelElements.First().TagPosition.Y;

        for (var i = 0; i < ModelElements.Count; i++)
        {
            var item = ModelElements[i];
            // Works like the vertical case on the X axis, with tags ordered by their bounding box
            // right edge.
            var x = new XYZ((minimum ? aveX1 : aveX2) - item.TagPosition.X, 0, 0);

            item.ITag.MoveElement(Doc, x);
        }

        ReadData();
    }
}
