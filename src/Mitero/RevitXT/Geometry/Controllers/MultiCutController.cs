/*
 * Collects the current selection into two lists, then cuts between them. Structural columns become
 * the elements to cut and curtain wall panels become the cutters. Any other element with a
 * category is logged as unsupported. Execute then adds an instance void cut from every cutter to
 * every column that Revit reports as cuttable. ReadData must run before Execute, because Execute
 * only walks the two lists that ReadData fills. ReadData appends to those lists without clearing
 * them. The settings, save, filter and check hooks do nothing.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Mitero.Licensing;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;

using Mitero.RevitXT.Geometry.Models;

namespace Mitero.RevitXT.Geometry.Controllers
{
    class MultiCutController : RvtController
    {
        public List<MultiCutModel> ModelElements { get; set; }
        public List<MultiCutModel> CutterElements { get; set; }
        public string TreeViewDisplayMembers { get; set; }
        public string TreeViewGroupingMembers { get; set; }

        public MultiCutController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<MultiCutModel>();
            CutterElements = new List<MultiCutModel>();
        }

        public override void LoadSettings()
        {
            
        }

        public override void SaveSettings()
        {

        }

        public override void Execute()
        {
            foreach (var modelElement in ModelElements)
            {
                // Every column is paired with every cutter, so 3 columns and 2 panels lead to up
                // to 6 cut calls.
                foreach (var cutterElement in CutterElements)
                {
                    // The test looks only at the column, so a column that cannot take a void cut
                    // is skipped for every cutter.
                    if (InstanceVoidCutUtils.CanBeCutWithVoid(modelElement.RvtElement))
                    {
                        InstanceVoidCutUtils.AddInstanceVoidCut(Doc, modelElement.RvtElement, cutterElement.RvtElement);
                    }
                }
            }
        }

        public override void ReadData()
        {
            var elements = RvtSelection.GetElements(Doc);

            foreach (var element in elements)
            {
                var multicutModel = new MultiCutModel(element);
                // Elements without a category are dropped silently, with no log entry.
                if (multicutModel.RvtElement.Category != null)
                {
                    if (multicutModel.RvtElement.Category.ToBuiltinCategory() == BuiltInCategory.OST_StructuralColumns)
                    {
                        ModelElements.Add(multicutModel);
                    }
                    else if (multicutModel.RvtElement.Category.ToBuiltinCategory() == BuiltInCategory.OST_CurtainWallPanels)
                    {
                        CutterElements.Add(multicutModel);
                    }
                    else
                    {
                        // The log entry is at Information level and carries the element id, so the
                        // unsupported element can be located.
                        Logs.Add(new Mitero.Library.LogModel(Mitero.Library.Locale._T($"Category {multicutModel.RvtElement.Category.Name} is not supported by the tool."), Mitero.Library.LogLevel.Information) { FailingElementId = multicutModel.RvtElement.Id });
                    }
                }
            }
        }

        public override void SaveData()
        {

        }

        public override void FilterData(string filter)
        {
        }

        public override void CheckedToSelected(int i)
        {
        }
    }
}
