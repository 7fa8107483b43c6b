/*
 * Collects quantities of the selected elements into ModelElements, one entry per material.
 * ReadData builds a QtoModel for every material of every selected element. It folds that model
 * into an existing entry with the same MaterialId by adding length, area and volume, and otherwise
 * appends it.
 */
using System.Linq;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.WPF.QTO.Models;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Material = Autodesk.Revit.DB.Material;

namespace Mitero.RevitXT.WPF.QTO.Controllers
{
    internal class QtoController : RvtController
    {
        public List<QtoModel> ModelElements { get; set; } 
        public QtoController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<QtoModel>();
        }
        public override void LoadSettings()
        {
            
        }
        public override void SaveSettings()
        {
            
        }
        public override void Execute()
        {
            
        }



        /// <summary>
        /// ReadData only appends and never clears ModelElements, so a second call adds the
        /// selection again.
        /// </summary>
        public override void ReadData()
        {
            Options go = UiApp.Application.Create.NewGeometryOptions();

            var element_ids = RvtSelection.GetElementIds();
            foreach (ElementId eid in element_ids)
            {
                Element element = Doc.GetElementFromDocument(eid);
                if (element != null)
                {
                    List<Material> materials = element.GetMaterials();

                    // Elements without materials all have a null MaterialId, so they merge into
                    // the first such entry, which keeps the first element's description as its
                    // Name.
                    if (materials == null || materials.Count == 0)
                    {

                        var qm = new QtoModel(element, null);
                        var qm1 = ModelElements.Where(me => me.MaterialId == qm.MaterialId).FirstOrDefault();
                        if (qm1 != null)
                        {
                            qm1.Length += qm.Length;
                            qm1.Volume += qm.Volume;
                            qm1.Area += qm.Area;
                        }
                        else
                        {
                            ModelElements.Add(qm);
                        }
                    }
                    else
                    {
                        foreach (Material material in materials)
                        {
                            // Values are rounded per element before summing; two walls with Area
                            // 1.25 and 2.5 of the same material end in one entry with Area 3.75.
                            var qm = new QtoModel(element, material);
                            var qm1 = ModelElements.Where(me => me.MaterialId == qm.MaterialId).FirstOrDefault();
                            if (qm1 != null)
                            {
                                qm1.Length += qm.Length;
                                qm1.Volume += qm.Volume;
                                qm1.Area += qm.Area;
                            }
                            else
                            {
                                ModelElements.Add(qm);
                            }

                        }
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
