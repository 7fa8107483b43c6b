/*
 * Extends the selection to every element on the worksets of the currently selected elements.
 * ReadData must run first. It captures the selection into ModelElements, collects the distinct
 * workset names from each element's ELEM_PARTITION_PARAM into WorksetNames, and loads the
 * document's worksets into Worksets, which Execute needs. Execute clears the selection and matches
 * each captured element's workset name against Worksets. It then gathers the elements of each
 * matching workset through Selection.GetByWorkset and adds them to the selection. The settings,
 * save, filter and checked overrides have empty bodies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Geometry.Controllers
{
    internal class SelectWorksetController : RvtController
    {
        /// <summary>
        /// The selection captured by ReadData; Execute works from this list, not from the live
        /// selection it clears.
        /// </summary>
        public List<Element> ModelElements { get; set; }
        public List<string> WorksetNames { get; set; }
        /// <summary>
        /// The constructor does not create this list; it stays null until ReadData assigns it, so
        /// ReadData has to run before Execute.
        /// </summary>
        public List<Workset> Worksets { get; set; }

        public SelectWorksetController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<Element>();
            WorksetNames  = new List<string>();
        }

        public override void LoadSettings()
        {
        }

        public override void SaveSettings()
        {
        }

        public override void Execute()
        {
            UiDoc.Selection.ClearSelection();

            var elements = new List<Element>();
            foreach (Element element in ModelElements)
            {
                // Elements without a workset parameter add nothing to the result.
                Parameter p = element.get_Parameter(BuiltInParameter.ELEM_PARTITION_PARAM);
                if (p == null)
                    continue;

                // Names are matched with IsEqualTo against the parameter's display string, and the
                // first matching workset is used.
                Workset workset = Worksets.Where(w => w.Name.IsEqualTo(p.AsValueString())).FirstOrDefault();
                if (workset == null)
                    continue;

                // Two selected elements on the same workset each add that workset's elements, so
                // the list can hold the same element more than once.
                elements.AddRange(Selection.GetByWorkset(Doc, workset));
            }
            UiDoc.Selection.Add(elements);
        }

        public override void ReadData()
        {
            ModelElements = UiDoc.Selection.GetElements(Doc);

            foreach (Element element in ModelElements)
            {
                Parameter p = element.get_Parameter(BuiltInParameter.ELEM_PARTITION_PARAM);
                if (p == null)
                    continue;

                string worksetName = p.AsValueString();
                // Contains keeps each name once: for selected elements on worksets A, B and A, the
                // list ends as A, B.
                if (! WorksetNames.Contains(worksetName))
                {
                    WorksetNames.Add(worksetName);
                }
            }

            Worksets = Doc.GetWorksets();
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
