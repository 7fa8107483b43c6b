/*
 * Loads the dialog settings, collects the document's views once into a sorted list and gives the
 * form a filtered subset; Execute then switches the active view. The constructor loads settings
 * before reading data, and ReadData ends by applying an empty filter, so FilteredElements is
 * filled before the form first reads it. An empty filter makes FilteredElements the same list
 * instance as ModelElements; any other filter makes a new list.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Linq;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.WPF.ActivateView.Models;

// ReSharper disable once CheckNamespace
namespace Mitero.RevitXT.WPF.ActivateView.Controllers
{
    using View = Autodesk.Revit.DB.View;
    internal class ActivateViewController : RvtController
    {
        /// <summary>
        /// The full collection of elements
        /// </summary>
        public List<ActivateViewModel> ModelElements { get; set; }

        /// <summary>
        /// The collection of filtered elements
        /// </summary>
        public List<ActivateViewModel> FilteredElements { get; set; }

        /// <summary>
        /// The selected element
        /// </summary>
        public View SelectedView { get; set; }

        /// <summary>
        /// TreeView members - ?
        /// </summary>
        public string TreeViewDisplayMembers { get; set; }

        /// <summary>
        /// TreeView grouping - ?
        /// </summary>
        public string TreeViewGroupingMembers { get; set; }

        /// <summary>
        /// UI data model
        /// </summary>
        public UiActivateViewModel UiModel { get; set; }

        /// <summary>
        /// Creating the controller reads every view in the document once; later filtering only
        /// works on that list.
        /// </summary>
        public ActivateViewController(UIApplication uiapp) : base(uiapp)
        {
            FilteredElements = new List<ActivateViewModel>();
            ModelElements = new List<ActivateViewModel>();
            LoadSettings();
            ReadData();
        }

        /// <summary>
        /// Loads the settings from configuration file
        /// </summary>
        public override void LoadSettings()
        {
            var jsonSettings = Properties.Settings.Default.UiActivateViewModel;
            UiModel = UiActivateViewModel.LoadJson(jsonSettings);
           
        }

        /// <summary>
        /// Saves the settings to the configuration file
        /// </summary>
        public override void SaveSettings()
        {
            var json = UiModel.GetJson();
            Properties.Settings.Default.UiActivateViewModel = json;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The command action
        /// </summary>
        public override void Execute()
        {

            // The view is switched only when one was chosen and it differs from the current active
            // view.
            if (SelectedView != null && ActiveView.Id != SelectedView.Id)
            {
                UiDoc.ActiveView = SelectedView;
            }
        }

        /// <summary>
        /// Reads the data from the revit document. This is executed once when the controller is created
        /// </summary>
        public override void ReadData()
        {
            TreeViewDisplayMembers = ActivateViewModel.NAME_PROPERTY;
            TreeViewGroupingMembers = string.Format("{0}",ActivateViewModel.VIEW_TYPE_PROPERTY);
            var views = Views.GetAllViews(Doc);
            foreach (var view in views)
            {
                // Views whose name contains "<" and all schedule views are left out of the list.
                if (view.Name.Contains("<") ) continue;
                if (view is ViewSchedule) continue;
                ModelElements.Add(new ActivateViewModel(view));
            }

            // Sorting by Description orders by type label and then by name, so "Floor Plan: A"
            // comes before "Section: B".
            ModelElements = ModelElements.OrderBy(m => m.Description).ToList();
            FilterData(string.Empty);
        }

       /// <summary>
        /// Filters the document data and stores filtered
        /// </summary>
        public override void FilterData(string filter)
        {
            
            // No copy is made here, so FilteredElements and ModelElements refer to the same list.
            if (filter.IsEmpty())
            {
                FilteredElements = ModelElements;
            }
            else
            {
                // Case-insensitive match on either the type label or the name: "plan" keeps "Floor
                // Plan: Level 1" because of its type and "Section: Site Plan" because of its name.
                FilteredElements = ModelElements
                    .Where(m => m.ViewType.ContainsIgnoreCase(filter) || m.Name.ContainsIgnoreCase(filter)).ToList();
            }
        }


        
    }
}
