/*
 * Finds dimensions, filters them by the saved UI options, and then acts on the matching set: it
 * selects them, stores them in a named selection filter, recolors them or writes them to a text
 * file. ReadData fills ModelElements and FilterData narrows them into FilteredElements, which
 * every action reads. The UI options round-trip as JSON through the application settings. Saving a
 * selection set needs two calls: CheckFilterName resolves or creates the filter, and
 * ExecuteSaveSelectionSet then fills it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Family.Models;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Mitero.RevitXT.Family.Controllers
{
    internal class DimensionCleanupController : RvtController
    {
        /// <summary>
        /// Set by CheckFilterName and later emptied and refilled by ExecuteSaveSelectionSet.
        /// </summary>
        SelectionFilterElement _selFilter;
        FilterElement _viewFilter;

        public List<DimensionCleanupModel> ModelElements { get; set; }
        public List<DimensionCleanupModel> FilteredElements { get; set; }
        public UiDimensionCleanupModel UiModel { get; set; }

        public DimensionCleanupController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<DimensionCleanupModel>();
            FilteredElements = new List<DimensionCleanupModel>();
            // The UI options are loaded at construction, so ReadData and FilterData can read
            // UiModel straight away.
            LoadSettings();
        }

        public override void LoadSettings()
        {
            UiModel = UiDimensionCleanupModel.LoadJson(Properties.Settings.Default.UiDimensionCleanupModel);
        }

        public override void SaveSettings()
        {
            Properties.Settings.Default.UiDimensionCleanupModel = UiModel.GetJson();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Replaces the current UI selection with the filtered dimensions instead of adding to it.
        /// </summary>
        public override void Execute()
        {
            UiDoc.SelectionSetClear();

            foreach (DimensionCleanupModel dim in FilteredElements)
            {
                UiDoc.SelectionSetAdd(dim.RvtElement);
            }

            Doc.RegenerateDocument();
        }

        /// <summary>
        /// A view filter with the same name blocks the save and returns No. An existing selection
        /// filter is kept in _selFilter, and the user's Yes/No/Cancel answer is returned. If
        /// neither exists, a new selection filter is created and OK is returned.
        /// </summary>
        public DialogResult CheckFilterName(string filterName, Form form)
        {
            _viewFilter = Doc.GetViewFilterElement(filterName);
            if (_viewFilter is not null)
            {
                Messages.ShowInfo(Locale._T("View Filter"), string.Format(Locale._T("View filter {0} already exists. Specify different name."), filterName));
                return DialogResult.No;
            }

            _selFilter = Doc.GetSelectionFilterElement(filterName);
            if (_selFilter is not null)
            {
                return Messages.ShowYesNoCancel(form, Locale._T("Selection Filter"), string.Format(Locale._T("Selection filter {0} already exists. Overwrite?"), filterName));
            }
            else if (_selFilter is null)
            {
                _selFilter = SelectionFilterElement.Create(Doc, filterName);
            }
            return DialogResult.OK;
        }

        /// <summary>
        /// Requires CheckFilterName to have set _selFilter first. Clearing it before adding means
        /// an overwritten filter holds only the current filtered dimensions.
        /// </summary>
        public void ExecuteSaveSelectionSet()
        {
            _selFilter.Clear();

            foreach (DimensionCleanupModel dim in FilteredElements)
            {
                _selFilter.AddSingle(dim.RvtElement.Id);
            }

            Doc.RegenerateDocument();
        }

        internal void ExecuteGraphicsOverride()
        {
            foreach (DimensionCleanupModel dim in FilteredElements)
            {
                // The Revit color is built from the UI color's R, G and B channels. The override
                // is applied in each dimension's own view, so it does not depend on the active
                // view.
                Color color = new Color(UiModel.Color.R, UiModel.Color.G, UiModel.Color.B);
                OverrideGraphicSettings ogs = new OverrideGraphicSettings();
                ogs.SetProjectionLineColor(color);
                dim.RvtDimension.View.SetElementOverrides(dim.RvtElement.Id, ogs);
            }

            Doc.RegenerateDocument();
        }

        /// <summary>
        /// Writes a header line and then each model's export string. Write adds no line break, so
        /// the rows are separated only by whatever GetExportString returns.
        /// </summary>
        internal void ExecuteTxtExport(string fileName)
        {
            using (StreamWriter file = new StreamWriter(fileName))
            {
                file.WriteLine(Locale._T("Id,Value,Prefix,Suffix,Above,Below,Value,Replaced Value,View Name,Sheet Number,Detail Number"));
                FilteredElements.ForEach(m => file.Write(m.GetExportString()));
                file.Close();
            }
        }

        public override void ReadData()
        {
            ModelElements.Clear();

            List<Element> dimensions = null;
            // UiModel.Model decides the scope: the whole document, or only the active view.
            if (UiModel.Model)
            {
                dimensions = Library.Selection.GetFromModel(Doc, BuiltInCategory.OST_Dimensions);
            }
            else
            {
                dimensions = Library.Selection.GetFromView(Doc, Doc.ActiveView, BuiltInCategory.OST_Dimensions);
            }

            foreach (Element e in dimensions)
            {
                // Only dimensions that have an owner view and that the model reports as valid are
                // kept. The view check matters because the graphics override later uses dim.View.
                if (e is Dimension dim && dim.View is not null)
                {
                    var item = new DimensionCleanupModel(e, Pud);
                    if (item.IsValid)
                    {
                        ModelElements.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// The filter argument is ignored. Matching is done entirely by each model's CheckFilter
        /// against the current UI options.
        /// </summary>
        public override void FilterData(string filter)
        {
            FilteredElements.Clear();

            FilteredElements = ModelElements.Where(m => m.CheckFilter(UiModel)).ToList();
        }

        /// <summary>
        /// The bracketed part comes from the filtered count; for example, 12 filtered dimensions
        /// give "[12 items]".
        /// </summary>
        public string GetFormCaption()
        {
            return Locale
                ._T("Dimension Cleanup")
                .AddSpace()
                .ConcatWith(string.Format("[{0} {1}]", FilteredElements.Count.ToString(), Locale._T("items")));
        }
    }
}
