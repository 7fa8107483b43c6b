/*
 * Fills a checkbox tree with the document's model categories after DPI and localization setup,
 * checking each category whose integer id appears in the semicolon-separated BuiltInCategoryFilter
 * setting. The OK handler writes checked ids back in that same format, so selections carry over
 * between sessions.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using DevComponents.DotNetBar.Metro;
using Mitero.RevitXT.Library.Data;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Properties;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.Family
{
    public partial class BuiltInCategorySelectionForm
    {
        #region [Constructors]
        public BuiltInCategorySelectionForm(Document doc)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            Text = Locale._T(Tag.ToString());
            _helper = new RadTreeHelper(treeControl.TreeView);
            _helper.ShowCheckboxesWithSelection();

            // The model categories; those in the BuiltInCategoryFilter setting are checked.
            var filter = Mitero.RevitXT.Properties.Settings.Default.BuiltInCategoryFilter.Split(';');
            _categories = new List<CategoryData>();
            _helper.Init();
            foreach (Category category in doc.Settings.Categories)
            {
                // Only model categories are listed; all others are skipped.
                if (category.CategoryType != CategoryType.Model)
                    continue;
                var data = new CategoryData(doc, (BuiltInCategory)category.Id.IntegerValue);
                _categories.Add(data);
                // The check compares id strings, so "12;34;" splits into "12", "34" and an empty
                // entry, and only categories with id 12 or 34 start checked.
                _helper.AddNewNode(category.Name, data, true, filter.Contains(category.Id.IntegerValue.ToString()));
            }
            _helper.SortAndUpdateCount();
        }
        #endregion
    }
}
