/*
 * Collects the parameters picked for a data link as display models, labels each as an instance or
 * type parameter, and drops any parameter already added. Callers add parameters one at a time
 * through AddParameter and call ResetModel before rebuilding the list. The private comparison list
 * and the public Model list are filled and cleared together, so they stay in step.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.Family.Models;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.RevitXT.Family.Controllers
{
    internal class DataLinkCategoryController : RvtController
    {
        public List<DataLinkCategoryModel> Model { get; set; }
        public List<string> Families { get; set; }
        public List<string> Types { get; set; }
        public string InstanceParameterString { get; set; }
        public string TypeParameterString { get; set; }
        public string InstanceString { get; set; }
        public string TypeString { get; set; }

        internal List<CategoryData2> SelectedCategories { get; set; }
        internal List<DataLinkParameterModel> SelectedParameters { get; set; }

        private List<string> _parameters = new List<string>();

        /// <summary>
        /// The four labels are localized once here, so every model built by AddParameter reuses the
        /// same translated text.
        /// </summary>
        internal DataLinkCategoryController(UIApplication uiapp) : base(uiapp)
        {
            InstanceParameterString = Locale._T("Instance Parameter");
            TypeParameterString = Locale._T("Type Parameter");
            InstanceString = Locale._T("Instance");
            TypeString = Locale._T("Type");
            Model = new List<DataLinkCategoryModel>();
            Families = new List<string>();
            Types = new List<string>();
            SelectedCategories = new List<CategoryData2>();
            SelectedParameters = new List<DataLinkParameterModel>();
        }

        /// <summary>
        /// The first parameter with a given ComparisonString wins, and later ones with the same
        /// string are ignored.
        /// </summary>
        public void AddParameter(Parameter p, bool isInstance)
        {
            DataLinkCategoryModel dlcm;
            if (isInstance)
            {
                dlcm = new DataLinkCategoryModel(p, isInstance, InstanceParameterString);
            }
            else
            {
                dlcm = new DataLinkCategoryModel(p, isInstance, TypeParameterString);
            }
            
            // The comparison string is taken from the built model rather than from the raw
            // Parameter, so the duplicate check uses whatever DataLinkCategoryModel puts in that
            // string.
            var compString = dlcm.ComparisonString();
            if (!_parameters.Contains(compString))
            {
                Model.Add(dlcm);
                _parameters.Add(compString);
            }
        }

        /// <summary>
        /// Clears _parameters along with Model so the duplicate check starts empty again.
        /// SelectedCategories and SelectedParameters are left as they are.
        /// </summary>
        internal void ResetModel()
        {
            Families.Clear();
            Types.Clear();
            Model.Clear();
            _parameters.Clear();
        }
    }
}
