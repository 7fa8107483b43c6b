/*
 * Lists the object styles that a user added (subcategories with a model id; the built-in ones
 * have negative ids and cannot be deleted) and deletes those the dialog hands over as checked.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Family.Models;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.RevitXT.Family.Controllers
{
    internal class OStCleanupController : RvtController
    {
        public List<OStCleanupModel> ModelElements { get; set; }
        public List<OStCleanupModel> FilteredElements { get; set; }
        public List<OStCleanupModel> SelectedElements { get; set; }

        internal OStCleanupController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<OStCleanupModel>();
            FilteredElements = new List<OStCleanupModel>();
            SelectedElements = new List<OStCleanupModel>();
        }

        public override void ReadData()
        {
            ModelElements.Clear();
            foreach (Category main in Doc.Settings.Categories)
            {
                foreach (Category sub in main.SubCategories)
                {
                    if (sub.Id.Value > 0)
                    {
                        ModelElements.Add(new OStCleanupModel(main, sub));
                    }
                }
            }
            ModelElements = ModelElements.OrderBy(m => m.CategoryName).ThenBy(m => m.SubCategoryName).ToList();
        }

        public override void FilterData(string filter)
        {
            if (filter.IsEmpty())
            {
                FilteredElements = ModelElements;
            }
            else
            {
                FilteredElements = ModelElements.Where(m => m.SubCategoryName.ContainsIgnoreCase(filter) || m.CategoryName.ContainsIgnoreCase(filter)).ToList();
            }
        }

        public void CheckedToSelected(OStCleanupModel model)
        {
            SelectedElements.Add(model);
        }

        public override void Execute()
        {
            foreach (OStCleanupModel model in SelectedElements)
            {
                try
                {
                    Doc.Delete(model.SubCategoryObj.Id);
                }
                catch (Exception e)
                {
                    Logs.Add(new LogModel(e.Message, LogLevel.Exception));
                }
            }
            SelectedElements.Clear();
        }

        public override void Cleanup()
        {
            ModelElements.Clear();
            FilteredElements = null;
        }
    }
}
