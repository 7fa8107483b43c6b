/*
 * Lists the current document's categories and the definitions in the shared parameter file, lets a
 * tree view filter and check them, and then adds every checked parameter to every checked
 * category. The constructor fills both model lists through ReadCategories and ReadParameters. Each
 * of those methods ends by calling its filter method, so the filtered lists and the tree view
 * member names are set before any UI reads them. The tree nodes that get checked are collected
 * into the Selected lists, and Execute reads only those lists together with ParametersGroup and
 * IsInstanceParameter.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.BELNETRO.Controllers
{
    internal class DocumentParametersController : RvtController
    {
        /// <summary>
        /// Created in ReadParameters and used again by LoadFile, so LoadFile depends on
        /// ReadParameters having run first; the constructor guarantees that.
        /// </summary>
        SharedParameters _sharedParams;

        public ForgeTypeId ParametersGroup { get; set; }
        public bool IsInstanceParameter { get; set; }
        public List<CategoryData2> ModelCategoryElements { get; set; } 
        public List<CategoryData2> FilteredCategoryElements { get; set; } 
        public List<CategoryData2> SelectedCategoryElements { get; set; } 
        public string TreeViewCategoryDisplayMembers { get; set; } 
        public string TreeViewCategoryGroupingMembers { get; set; } 
        /// <summary>
        /// Set from the application's current shared parameter file path in ReadParameters. Because
        /// it is writable, a different path can be placed here and then applied with LoadFile.
        /// </summary>
        public string SharedParametersFile { get; set; } 
        public List<SharedParameterData> ModelParameterElements { get; set; } 
        public List<SharedParameterData> FilteredParameterElements { get; set; } 
        public List<SharedParameterData> SelectedParameterElements { get; set; } 
        public string TreeViewParameterDisplayMembers { get; set; } 
        public string TreeViewParameterGroupingMembers { get; set; } 

        public DocumentParametersController(UIApplication uiapp) : base(uiapp)
        {
            // The Selected lists start empty here and are only ever appended to by the
            // Checked...ToSelected methods.
            ModelCategoryElements = new List<CategoryData2>();
            SelectedCategoryElements = new List<CategoryData2>();
            ModelParameterElements = new List<SharedParameterData>();
            SelectedParameterElements = new List<SharedParameterData>();
            ReadCategories();
            ReadParameters();
        }

        /// <summary>
        /// Pairs each selected category with each selected parameter, so 3 categories and 2
        /// parameters give 6 create calls. With either list empty, nothing is created.
        /// </summary>
        public override void Execute()
        {            
            foreach (var cat in SelectedCategoryElements)
            {
                foreach (var param in SelectedParameterElements)
                {
                    // The category comes from CategoryObj through ToBuiltinCategory, and the
                    // parameter type through GetParameterType. ParametersGroup and
                    // IsInstanceParameter apply to every pair alike.
                    Mitero_Parameter par = new Mitero_Parameter(
                    param.ParameterName, 
                    param.GroupName, 
                    param.ParameterType.GetParameterType(), 
                    cat.CategoryObj.ToBuiltinCategory(), 
                    ParametersGroup, param.Visible);

                    if (IsInstanceParameter)
                    {
                        // Passes overwrite: false to both create calls. Instance or type is
                        // decided once for the whole batch by IsInstanceParameter.
                        Parameters.CreateInstanceParameter(UiApp, par, overwrite: false);
                    }
                    else
                    {
                        Parameters.CreateTypeParameter(UiApp, par, overwrite: false);
                    }
                }

            }
        }

        /// <summary>
        /// Sorts the document's categories into labelled groups and appends them to
        /// ModelCategoryElements, which the constructor creates empty. Categories are matched by
        /// comparing their Id hash code with the integer sets returned by CategoryModel.
        /// </summary>
        public void ReadCategories()
        {

            var categoriesArchitecture = CategoryModel.GetModelCategoriesArchitecture();
            var annoCategoriesArchitecture = CategoryModel.GetAnnotationCategoriesArchitecture();

            var categoriesStructure = CategoryModel.GetModelCategoriesStructure();
            var annoCategoriesStructure = CategoryModel.GetAnnotationCategoriesStructure();

            var analyticalCategoriesStructure = CategoryModel.GetAnalyticalModelCategoriesStructure();

            var categoriesMechanical = CategoryModel.GetModelCategoriesMechanical();
            var annoCategoriesMechanical = CategoryModel.GetAnnotationCategoriesMechanical();

            var categoriesPiping = CategoryModel.GetModelCategoriesPiping();
            var annoCategoriesPiping= CategoryModel.GetAnnotationCategoriesPiping();

            var categoriesElectrical = CategoryModel.GetModelCategoriesElectrical();
            var annoCategoriesElectrical = CategoryModel.GetAnnotationCategoriesPiping();

            var categoriesDocumentation = CategoryModel.GetDocumentationCategories();

            foreach (Category cat in UiDoc.Document.Settings.Categories)
            {
                // These three built-in categories are skipped before any group test, so they can
                // never appear in the list.
                if (cat.Id.GetHashCode() != ((BuiltInCategory)(-2000560)).GetHashCodeEx() &&
                    cat.Id.GetHashCode() != BuiltInCategory.OST_Lines.GetHashCodeEx() &&
                    cat.Id.GetHashCode() != ((BuiltInCategory)(-2000900)).GetHashCodeEx())
                {

                    // The else-if chain means the first set that contains the id wins. An id found
                    // in both the architecture and structure sets is therefore listed only under
                    // Architecture, and an id found in no set is dropped.
                    if (categoriesArchitecture.Contains(cat.Id.GetHashCode()))
                    {
                        ModelCategoryElements.Add(new CategoryData2(cat)
                        {
                            CategoryTypeProperty = Locale._T("Architecture Model Categories"),
                            CategorySortingIndexProperty = 1
                        });

                    }
                    else if (categoriesStructure.Contains(cat.Id.GetHashCode()))
                    {
                        ModelCategoryElements.Add(new CategoryData2(cat)
                        {
                            CategoryTypeProperty = Locale._T("Structure Model Categories"),
                            CategorySortingIndexProperty = 2
                        });
                    }
                    else if (analyticalCategoriesStructure.Contains(cat.Id.GetHashCode()))
                    {
                        ModelCategoryElements.Add(new CategoryData2(cat)
                        {
                            CategoryTypeProperty = Locale._T("Structure Analytical Model Categories"),
                            CategorySortingIndexProperty = 11
                        });
                    }
                    else if (categoriesMechanical.Contains(cat.Id.GetHashCode()))
                    {
                        ModelCategoryElements.Add(new CategoryData2(cat)
                        {
                            CategoryTypeProperty = Locale._T("Mechanical Model Categories"),
                            CategorySortingIndexProperty = 3
                        });
                    }
                    else if (categoriesPiping.Contains(cat.Id.GetHashCode()))
                    {
                        ModelCategoryElements.Add(new CategoryData2(cat)
                        {
                            CategoryTypeProperty = Locale._T("Piping Model Categories"),
                            CategorySortingIndexProperty = 4
                        });
                    }
                    else if (categoriesElectrical.Contains(cat.Id.GetHashCode()))
                    {
                        ModelCategoryElements.Add(new CategoryData2(cat)
                        {
                            CategoryTypeProperty = Locale._T("Electrical Model Categories"),
                            CategorySortingIndexProperty = 5
                        });

                    }
                    else if (BuiltInCategory.OST_ProjectInformation.GetHashCodeEx().Equals(cat.Id.GetHashCode()))
                    {
                        ModelCategoryElements.Add(new CategoryData2(cat)
                        {
                            CategoryTypeProperty = Locale._T("Project Information"),
                            CategorySortingIndexProperty = 11
                        });
                    }
                    else if (categoriesDocumentation.Contains(cat.Id.GetHashCode()))
                    {
                        ModelCategoryElements.Add(new CategoryData2(cat)
                        {
                            CategoryTypeProperty = Locale._T("Views/Sheets"),
                            CategorySortingIndexProperty = 20
                        });
                    }

                }
            }

            // These five built-in categories are added by id after the document loop. ToCategory
            // can return null for this document, in which case the category is left out. Their
            // group labels and indexes match the Architecture (1) and Structure (2) groups above.
            Category category = ((BuiltInCategory)(-2000181)).ToCategory(this.UiDoc);
            if (category != null)
            {
                ModelCategoryElements.Add(new CategoryData2(category)
                {
                    CategoryTypeProperty = Locale._T("Architecture Model Categories"),
                    CategorySortingIndexProperty = 1
                });
            }

            category = ((BuiltInCategory)(-2001390)).ToCategory(this.UiDoc);
            if (category != null)
            {
                ModelCategoryElements.Add(new CategoryData2(category)
                {
                    CategoryTypeProperty = Locale._T("Architecture Model Categories"),
                    CategorySortingIndexProperty = 1
                });
            }

            category = ((BuiltInCategory)(-2001393)).ToCategory(this.UiDoc);
            if (category != null)
            {
                ModelCategoryElements.Add(new CategoryData2(category)
                {
                    CategoryTypeProperty = Locale._T("Architecture Model Categories"),
                    CategorySortingIndexProperty = 1
                });
            }

            category = ((BuiltInCategory)(-2001391)).ToCategory(this.UiDoc);
            if (category != null)
            {
                ModelCategoryElements.Add(new CategoryData2(category)
                {
                    CategoryTypeProperty = Locale._T("Architecture Model Categories"),
                    CategorySortingIndexProperty = 1
                });
            }

            category = ((BuiltInCategory)(-2001392)).ToCategory(this.UiDoc);
            if (category != null)
            {
                ModelCategoryElements.Add(new CategoryData2(category)
                {
                    CategoryTypeProperty = Locale._T("Structure Model Categories"),
                    CategorySortingIndexProperty = 2
                });
            }

            // Orders the list by group index and then by name. For example, Mechanical (3) comes
            // before Project Information (11), and Views/Sheets (20) comes last.
            ModelCategoryElements = ModelCategoryElements
            .OrderBy(c => c.CategorySortingIndexProperty).ThenBy(c => c.CategoryNameProperty).ToList();

            FilterCategories(null);
        }

        /// <summary>
        /// Builds a fresh ModelParameterElements list from every definition in every group of the
        /// shared parameter file. When DefFile is null, the list and its filtered view stay empty.
        /// </summary>
        public void ReadParameters()
        {
            // Overwrites any path stored earlier in SharedParametersFile, so a path meant for
            // LoadFile must be loaded before this method runs again.
            SharedParametersFile = UiApp.Application.SharedParametersFilename;
            ModelParameterElements = new List<SharedParameterData>();
            _sharedParams = new SharedParameters(UiApp);
            if (_sharedParams.DefFile != null)
            {
                foreach (DefinitionGroup group in _sharedParams.DefFile.Groups)
                {
                    foreach (Definition definition in group.Definitions)
                    {
                        ModelParameterElements.Add(
                            new SharedParameterData(definition));
                    }
                }
            }           
            ModelParameterElements = ModelParameterElements.OrderBy(p => p.ParameterName).ToList();
            FilterSharedParameters(null);
        }

        /// <summary>
        /// An empty filter makes FilteredCategoryElements refer to the same list object as
        /// ModelCategoryElements. Otherwise a new list keeps the categories whose name or group
        /// label contains the text, ignoring case; "mech", for instance, keeps the whole Mechanical
        /// group.
        /// </summary>
        public void FilterCategories(string filter)
        {
            if (filter.IsEmpty())
            {
                FilteredCategoryElements = ModelCategoryElements;
            }
            else
            {
                FilteredCategoryElements = ModelCategoryElements.Where(
                    c => c.CategoryNameProperty.ContainsIgnoreCase(filter) ||
                         c.CategoryTypeProperty.ContainsIgnoreCase(filter)).ToList();

            }

            // Gives the tree view the property names to show (the category name) and to group by
            // (the group label). These are set again on every call.
            TreeViewCategoryDisplayMembers = nameof(CategoryData2.CategoryNameProperty);
            TreeViewCategoryGroupingMembers = nameof(CategoryData2.CategoryTypeProperty);
        }

        /// <summary>
        /// Works like FilterCategories, matching on the parameter name or its group name. An empty
        /// filter shares the model list rather than copying it.
        /// </summary>
        public void FilterSharedParameters(string filter)
        {
            if (filter.IsEmpty())
            {
                FilteredParameterElements = ModelParameterElements;
            }
            else
            {
                FilteredParameterElements = ModelParameterElements.Where(
                    p => p.ParameterName.ContainsIgnoreCase(filter) ||
                         p.GroupName.ContainsIgnoreCase(filter)).ToList();
            }

            TreeViewParameterDisplayMembers = nameof(SharedParameterData.ParameterName);
            TreeViewParameterGroupingMembers = nameof(SharedParameterData.GroupName);
        }

        /// <summary>
        /// Calls _sharedParams.LoadFile only when the stored path differs from the application's
        /// current setting. ModelParameterElements is not rebuilt here.
        /// </summary>
        internal void LoadFile()
        {
            if (!UiApp.Application.SharedParametersFilename.IsEqualTo(SharedParametersFile))
            {
                _sharedParams.LoadFile(SharedParametersFile);
            }
        }

        /// <summary>
        /// Appends the node's value only when it is a CategoryData2, and does not check whether
        /// that element is already in the list. Nodes carrying any other value are ignored.
        /// </summary>
        public void CheckedCategoryToSelected(RadTreeNode node)
        {
            if (node.Value is CategoryData2 element)
            {
                SelectedCategoryElements.Add(element);
            }
        }

        /// <summary>
        /// Same rule as for categories: only a SharedParameterData value is appended, with no
        /// duplicate check.
        /// </summary>
        public void CheckedParameterToSelected(RadTreeNode node)
        {
            if (node.Value is SharedParameterData element)
            {
                SelectedParameterElements.Add(element);
            }
        }
    }
}
