/*
 * Shows a category picker dialog for a Revit document and turns the user's tree check marks into
 * the controller's export selection. The constructor creates a DataLinkCategoryController from the
 * UIApplication. FillData then files the document's categories, plus a few fixed extras, under
 * discipline headings, and BindCategories loads them into the tree through the RadTreeHelper; with
 * filter text, it loads only those whose name contains that text, ignoring case. Checking a
 * category that has no children yet makes the controller collect exportable parameters from that
 * category's elements and family types. It then hangs instance and type branches under the
 * category, each split into parameter-group nodes built from a list sorted by group and name, with
 * every new node checked. On OK, btnOK_Click walks the heading, category, branch, group and
 * parameter nodes by check state, fills Controller.SelectedParameters and
 * Controller.SelectedCategories, and then closes the form.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DevComponents.DotNetBar.Controls;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Family.Controllers;
using Mitero.RevitXT.Family.Models;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.Family
{
    /// <summary>
    /// 
    /// </summary>
    public class DataLinkCategoryForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 
        /// </summary>
        private RadTreeHelper _helper;

        /// <summary>
        /// 
        /// </summary>
        private List<CategoryData2> _categories3;

        /// <summary>
        /// 
        /// </summary>
        internal List<CategoryData2> Categories => _categories2;

        /// <summary>
        /// 
        /// </summary>
        internal DataLinkCategoryController Controller { get; set; }

        /// <summary>
        /// 
        /// </summary>
        private bool _oneSheet;

        /// <summary>
        /// 
        /// </summary>
        private const string VIEWS_SHEETS = "Views/Sheets";

        /// <summary>
        /// 
        /// </summary>
        private string _filter = string.Empty;

        /// <summary>
        /// 
        /// </summary>
        private List<CategoryData2> _categories2 = new List<CategoryData2>();

        /// <summary>
        /// Designer container that Dispose releases when it is non-null; the fields below are the
        /// controls that InitializeComponent creates and lays out.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Cancel button: its DialogResult is Cancel and it is the form's CancelButton, so a click
        /// or the Escape key closes the dialog without running btnOK_Click, and the selection lists
        /// are neither cleared nor refilled.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// OK button: it is the form's AcceptButton, so Enter also triggers it; its Click handler
        /// rebuilds the controller's selection from the tree before closing, and its DialogResult
        /// of OK is set on the form when it is clicked.
        /// </summary>
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Frame around the category tree, anchored on all four sides so it grows with the form;
        /// the tree inside is dock-filled and grows with it.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Filterable tree toolbar whose TreeView holds the whole selection. btnOK_Click expects
        /// five levels: top nodes are discipline headings, their children carry a CategoryData2 in
        /// Value, a category's children are the instance and type branches tagged with the
        /// controller's instance or type string, then parameter-group nodes, then leaf nodes whose
        /// Tag is a DataLinkCategoryModel. Every change to its TextBoxFilter text is passed to
        /// BindCategories.
        /// </summary>
        private TreeViewToolbar2 treeCategory;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="uiapp"></param>
        /// <param name="oneSheet"></param>
        internal DataLinkCategoryForm(UIApplication uiapp, bool oneSheet)
        {
            //
            WindowHandle.FixDisplayScaling(this);
            //
            this.InitializeComponent();
            // Use this method to scale the form
            WindowHandle.ScaleByDpi(this);
            //
            this.Controller = new DataLinkCategoryController(uiapp);
            //
            ControlLocalizator.Localize(this);
            //
            Text = Locale._T(Tag.ToString());
            //
            this.treeCategory.TextBoxFilter.TextChanged += TextBoxFilter_TextChanged;
            //
            TelerikUtilities.SetTheme(this.treeCategory.TreeView);
            //
            _helper = new RadTreeHelper(this.treeCategory.TreeView);
            // The helper must exist before FillData runs below, because BindCategories calls its
            // Init, AddNewNode and UpdateCount. The controller is likewise created earlier,
            // because FillData reads Controller.Doc and Controller.UiDoc. NodeCheckedChanged is
            // hooked up only after the first binding has filled the tree.
            _helper.ShowCheckboxesWithoutSelection();
            //
            _oneSheet = oneSheet;
            //
            this.FillData();
            //
            this.treeCategory.TreeView.NodeCheckedChanged += this.TreeView_NodeCheckedChanged;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataLinkCategoryForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_NodeCheckedChanged(object sender, Telerik.WinControls.UI.TreeNodeCheckedEventArgs e)
        {
            //
            this.Controller.ResetModel();
            //
            RadTreeNode node = e.Node;
            //
            if (node != null
                && node.CheckState != ToggleState.Off
                && node.Nodes.Count == 0
                && node.Value != null)
            {
                //
                using (this.treeCategory.TreeView.DeferRefresh())
                {
                    //
                    this.treeCategory.TreeView.BeginUpdate();
                    //
                    if (node.Value is CategoryData2 categoryData)
                    {
                        //
                        List<Element> elements = new List<Element>();
                        // Both lists stay empty when the category converts to
                        // BuiltInCategory.INVALID, so no elements are scanned and the branches
                        // below are built from whatever the controller's Model then holds.
                        // Otherwise instances are keyed by name, family name and type name in
                        // Controller.Families, and types by name and family category name in
                        // Controller.Types. Only the first element per key has its exportable
                        // parameters passed to AddParameter, with true for instances and false for
                        // types. For example, three instances sharing the key "A-F-T" are read
                        // once.
                        List<Element> elementTypes = new List<Element>();
                        //
                        BuiltInCategory c = categoryData.CategoryObj.ToBuiltinCategory();
                        //
                        if (c != BuiltInCategory.INVALID)
                        {
                            //
                            elements = Selection.GetFromModel(this.Controller.Doc, c);
                            //
                            elementTypes = Selection.GetFamilies(this.Controller.Doc, c);
                            //
                            foreach (Element item in elements)
                            {
                                //
                                string iname = item.Name;
                                //
                                ElementType etype = item.GetObjectType();
                                //
                                if (etype != null)
                                {
                                    //
                                    iname = $"{iname}-{etype.FamilyName}-{etype.Name}";
                                }
                                //
                                if (!this.Controller.Families.Contains(iname))
                                {
                                    //
                                    foreach (Parameter vp in item.GetVisibleParameters())
                                    {
                                        //
                                        if (BIMQLController.IsParameterExportable(vp, this.Controller.Doc))
                                        {
                                            //
                                            Controller.AddParameter(vp, true);
                                        }
                                    }
                                    //
                                    Controller.Families.Add(iname);
                                }
                            }
                            //
                            foreach (Element type in elementTypes)
                            {
                                //
                                string tname = type.Name;
                                //
                                if (type.GetFamilyCategory() != null)
                                {
                                    //
                                    tname = $"{tname}-{type.GetFamilyCategory().Name}";
                                }
                                //
                                if (!this.Controller.Types.Contains(tname))
                                {
                                    //
                                    foreach (Parameter vp in type.GetFamilyParameters())
                                    {
                                        //
                                        if (BIMQLController.IsParameterExportable(vp, this.Controller.Doc))
                                        {
                                            //
                                            Controller.AddParameter(vp, false);
                                        }
                                    }
                                    //
                                    Controller.Types.Add(tname);
                                }
                            }
                        }
                        //
                        List<DataLinkCategoryModel> instanceModels = this.Controller.Model
                            .Where(m => m.IsInstance == true)
                            .OrderBy(m => m.ParameterGroup)
                            .ThenBy(m => m.ParameterName)
                            .ToList();
                        //
                        if (instanceModels.Count > 0)
                        {
                            //
                            RadTreeNode instanceRootNode = new RadTreeNode(Controller.InstanceParameterString);
                            //
                            instanceRootNode.Tag = Controller.InstanceString;
                            //
                            instanceRootNode.CheckType = CheckType.CheckBox;
                            //
                            instanceRootNode.Checked = true;
                            //
                            RadTreeNode iGroupNode = null;
                            //
                            foreach (DataLinkCategoryModel dm in instanceModels)
                            {
                                //
                                if (iGroupNode == null || iGroupNode.Text.IsNotEqualTo(dm.ParameterGroup))
                                {
                                    //
                                    iGroupNode = new RadTreeNode(dm.ParameterGroup);
                                    //
                                    iGroupNode.CheckType = CheckType.CheckBox;
                                    //
                                    iGroupNode.Checked = true;
                                    //
                                    if (iGroupNode != null)
                                    {
                                        //
                                        instanceRootNode.Nodes.Add(iGroupNode);
                                    }
                                }
                                //
                                RadTreeNode node1 = new RadTreeNode(dm.ParameterName);
                                //
                                node1.Tag = dm;
                                //
                                node1.CheckType = CheckType.CheckBox;
                                //
                                node1.Checked = true;
                                //
                                iGroupNode.Nodes.Add(node1);
                            }
                            //
                            node.Nodes.Add(instanceRootNode);
                        }
                        //
                        List<DataLinkCategoryModel> typesModel = this.Controller.Model
                            .Where(m => m.IsInstance == false)
                            .OrderBy(m => m.ParameterGroup)
                            .ThenBy(m => m.ParameterName)
                            .ToList();
                        //
                        if (typesModel.Count > 0)
                        {
                            //
                            RadTreeNode typeRootNode = new RadTreeNode(Controller.TypeParameterString);
                            //
                            typeRootNode.Tag = Controller.TypeString;
                            //
                            typeRootNode.CheckType = CheckType.CheckBox;
                            //
                            typeRootNode.Checked = true;
                            //
                            RadTreeNode tGroupNode = null;
                            //
                            foreach (DataLinkCategoryModel dm in typesModel)
                            {
                                //
                                if (tGroupNode == null || tGroupNode.Text.IsNotEqualTo(dm.ParameterGroup))
                                {
                                    //
                                    tGroupNode = new RadTreeNode(dm.ParameterGroup);
                                    //
                                    tGroupNode.CheckType = CheckType.CheckBox;
                                    //
                                    tGroupNode.Checked = true;
                                    //
                                    if (tGroupNode != null)
                                    {
                                        //
                                        typeRootNode.Nodes.Add(tGroupNode);
                                    }
                                }
                                //
                                RadTreeNode node1 = new RadTreeNode(dm.ParameterName);
                                //
                                node1.Tag = dm;
                                //
                                node1.CheckType = CheckType.CheckBox;
                                //
                                node1.Checked = true;
                                //
                                tGroupNode.Nodes.Add(node1);
                            }
                            //
                            node.Nodes.Add(typeRootNode);
                        }
                    }
                    //
                    this.treeCategory.TreeView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxFilter_TextChanged(object sender, EventArgs e)
        {
            //
            _filter = this.treeCategory.TextBoxFilter.Text;
            //
            BindCategories(_filter);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            /*
             * There are three parents
             * 
             * 1. Revit categories from the model
             * 2. instance parameters
             * 3. type parameters
             * 
             * each category or the parameters type node can have three check values
             * 
             * check value "On" means that is visible we export everything, stop processing children
             * check value "Indeterminate" means that we expect more child processing
             * check value "Off" means that is invisible, we skip everything, stop processing children
             * OR... we dont have children, hence no child processing
             */
            //
            Controller.SelectedParameters.Clear();
            //
            Controller.SelectedCategories.Clear();

            // 1.
            foreach (RadTreeNode firstParent in this.treeCategory.TreeView.Nodes)
            {
                //
                foreach (RadTreeNode revitCategory in firstParent.Nodes)
                {
                    // IF THE REVIT CATEGORY IS NOT OFF, ITS NEEDED IN THE FINAL REPORT
                    if (revitCategory.CheckState != ToggleState.Off
                        && revitCategory.Value != null)
                    {
                        //
                        if (revitCategory.Value is CategoryData2 cd)
                        {
                            //
                            DataLinkParameterModel model = new DataLinkParameterModel();
                            //
                            model.CategoryName = cd.CategoryNameProperty;
                            //
                            model.ApplyTo = "*";
                            // ITS A CATEGORY CHECK REVIT CHILDREN
                            if (revitCategory.CheckState == ToggleState.Indeterminate)
                            {
                                // INSTANCE AND TYPE PARAMETERS
                                foreach (RadTreeNode rootParamLevel in revitCategory.Nodes)
                                {
                                    // ITS EITHER CHECKED OR INDETERMINATE
                                    if (rootParamLevel.CheckState != ToggleState.Off)
                                    {
                                        //
                                        model.ApplyTo = rootParamLevel.Tag.ToString();
                                        //
                                        model.ParameterName = "*";
                                        // ITS PARTLY CHECKED, ADD THE CHECKED PARAMETERS
                                        if (rootParamLevel.CheckState == ToggleState.Indeterminate)
                                        {
                                            // GROUPS
                                            foreach (RadTreeNode groupLvl in rootParamLevel.Nodes)
                                            {
                                                //
                                                if (groupLvl.CheckState != ToggleState.Off)
                                                {
                                                    // LEAF NODES THE ACTUAL PARAMETERS
                                                    foreach (RadTreeNode leafPNode in groupLvl.Nodes)
                                                    {
                                                        //
                                                        if (leafPNode.CheckState != ToggleState.Off)
                                                        {
                                                            //
                                                            if (leafPNode.Tag is DataLinkCategoryModel moxel)
                                                            {
                                                                // Each checked leaf writes its parameter name into
                                                                // the current model, stores that object, and then
                                                                // swaps in a clone for the next leaf. The list holds
                                                                // references, so without the clone the next
                                                                // assignment would rewrite the entry just added.
                                                                // Example: in category Walls, with the instance
                                                                // branch partly checked and the leaves Height and
                                                                // Width ticked, two entries result, both with the
                                                                // instance branch's Tag as ApplyTo, one named Height
                                                                // and one named Width.
                                                                model.ParameterName = moxel.ParameterName;
                                                                //
                                                                Controller.SelectedParameters.Add(model);
                                                                //
                                                                model = model.Clone() as DataLinkParameterModel;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (rootParamLevel.CheckState == ToggleState.On)
                                        {
                                            // A fully checked instance or type branch is stored as
                                            // one entry whose ParameterName is "*" and whose
                                            // ApplyTo is that branch's Tag, standing for every
                                            // parameter of that kind; its group and leaf nodes are
                                            // not visited. The clone keeps this entry intact when
                                            // the category's next branch sets its own ApplyTo.
                                            // Example: an instance branch that is On and a type
                                            // branch that is Off give a single entry for the
                                            // instance tag with "*".
                                            Controller.SelectedParameters.Add(model);
                                            //
                                            model = model.Clone() as DataLinkParameterModel;
                                        }
                                    }
                                }
                            }
                            else if (revitCategory.CheckState == ToggleState.On)
                            {
                                // Export everything
                                Controller.SelectedParameters.Add(model);

                                //
                                model = model.Clone() as DataLinkParameterModel;
                            }

                            //
                            Controller.SelectedCategories.Add(cd);
                        }
                    }
                }
            }
            //
            Close();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TreeView_Category_DataNodeCreated(object sender, DataNodeEventArgs e)
        {
            // Only data items that are CategoryData2 get tagged; any other item leaves the node
            // untouched. The handler stores sorting indices, not the CategoryData2 itself, which
            // btnOK_Click reads from node Value instead.
            if (e.DataItem is CategoryData2 item)
            {
                // The node and its parent both receive the index as text, so a parent ends up with
                // the index of its children. FillData pairs each CategoryTypeProperty text with
                // one index, so every child under one heading writes the same value. Example: a
                // category filed under Architecture Model Categories tags itself and its parent
                // with "1".
                e.Node.Tag = item.CategorySortingIndexProperty.ToString();
                //
                if (e.Node.Parent != null)
                {
                    //
                    e.Node.Parent.Tag = item.CategorySortingIndexProperty.ToString();
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void FillData()
        {
            //
            long[] modelCategoriesArchitecture = CategoryModel.GetModelCategoriesArchitecture();
            // Each array lists category ids for one discipline heading and is tested against the
            // hash code of every document category's Id, widened to long. The tests run as one
            // else-if chain in this declaration order, so a category present in several arrays is
            // filed only under the first match. This array maps to Architecture Annotation
            // Categories with sort index 6.
            long[] annotationCategoriesArchitecture = CategoryModel.GetAnnotationCategoriesArchitecture();
            // Structure model ids are filed under Structure Model Categories with index 2. Model
            // headings use indices 1 to 5 and annotation headings use 6 to 10, so after the final
            // sort every model heading comes before every annotation heading.
            long[] modelCategoriesStructure = CategoryModel.GetModelCategoriesStructure();
            // Structure annotation ids give Structure Annotation Categories with index 7; they are
            // tested only after the architecture ids and structure model ids have failed to match.
            long[] annotationCategoriesStructure = CategoryModel.GetAnnotationCategoriesStructure();
            // Mechanical model ids map to index 3, which places Mechanical Model Categories
            // between the structure and piping model headings once the list is sorted by index and
            // then by name.
            long[] modelCategoriesMechanical = CategoryModel.GetModelCategoriesMechanical();
            // Mechanical annotation ids map to index 8 under Mechanical Annotation Categories; a
            // category already matched by an earlier array in the chain never reaches this test.
            long[] annotationCategoriesMechanical = CategoryModel.GetAnnotationCategoriesMechanical();
            // Piping model ids map to index 4 under Piping Model Categories.
            long[] modelCategoriesPiping = CategoryModel.GetModelCategoriesPiping();
            // Piping annotation ids map to index 9 under Piping Annotation Categories.
            long[] annotationCategoriesPiping = CategoryModel.GetAnnotationCategoriesPiping();
            // Electrical model ids map to index 5, the last of the model headings.
            long[] modelCategoriesElectrical = CategoryModel.GetModelCategoriesElectrical();
            // Electrical annotation ids map to index 10, the last discipline heading. Categories
            // that match none of the arrays are not added by the loop, though a fixed addition
            // after it may still supply them.
            long[] annotationCategoriesElectrical = CategoryModel.GetAnnotationCategoriesElectrical();
            // Documentation ids are filed under the translated Views/Sheets heading with index 20
            // and IsAssembly false. One fixed category added after the loop also goes under
            // Views/Sheets at 20. Materials, Worksets, Filters and Project Information follow at
            // 21, 22, 24 and 25, so they sort after all discipline and view headings.
            long[] documentationCategories = CategoryModel.GetDocumentationCategories();
            // Template ids are checked only inside the documentation branch, so a category must be
            // in both arrays to gain the extra entry named View Templates. That entry has
            // SkipViewTemplates false and sits next to the category's ordinary Views/Sheets entry;
            // the two share index 20 and are ordered by name.
            long[] documentationTemplateCategories = CategoryModel.GetDocumentationTemplateCategories();

            //
            foreach (Category cat in Controller.Doc.Settings.Categories)
            {
                //
                if (modelCategoriesArchitecture.Contains(cat.Id.GetHashCode()))
                {
                    //
                    this._categories2.Add(new CategoryData2(cat)
                    {
                        CategoryTypeProperty = Locale._T("Architecture Model Categories"),
                        CategorySortingIndexProperty = 1
                    });
                }
                else if (annotationCategoriesArchitecture.Contains(cat.Id.GetHashCode()))
                {
                    //
                    this._categories2.Add(new CategoryData2(cat)
                    {
                        CategoryTypeProperty = Locale._T("Architecture Annotation Categories"),
                        CategorySortingIndexProperty = 6
                    });
                }
                else if (modelCategoriesStructure.Contains(cat.Id.GetHashCode()))
                {
                    //
                    this._categories2.Add(new CategoryData2(cat)
                    {
                        CategoryTypeProperty = Locale._T("Structure Model Categories"),
                        CategorySortingIndexProperty = 2
                    });
                }
                else if (annotationCategoriesStructure.Contains(cat.Id.GetHashCode()))
                {
                    //
                    this._categories2.Add(new CategoryData2(cat)
                    {
                        CategoryTypeProperty = Locale._T("Structure Annotation Categories"),
                        CategorySortingIndexProperty = 7
                    });
                }
                else if (modelCategoriesMechanical.Contains(cat.Id.GetHashCode()))
                {
                    //
                    this._categories2.Add(new CategoryData2(cat)
                    {
                        CategoryTypeProperty = Locale._T("Mechanical Model Categories"),
                        CategorySortingIndexProperty = 3
                    });
                }
                else if (annotationCategoriesMechanical.Contains(cat.Id.GetHashCode()))
                {
                    //
                    this._categories2.Add(new CategoryData2(cat)
                    {
                        CategoryTypeProperty = Locale._T("Mechanical Annotation Categories"),
                        CategorySortingIndexProperty = 8
                    });
                }
                else if (modelCategoriesPiping.Contains(cat.Id.GetHashCode()))
                {
                    //
                    this._categories2.Add(new CategoryData2(cat)
                    {
                        CategoryTypeProperty = Locale._T("Piping Model Categories"),
                        CategorySortingIndexProperty = 4
                    });
                }
                else if (annotationCategoriesPiping.Contains(cat.Id.GetHashCode()))
                {
                    //
                    this._categories2.Add(new CategoryData2(cat)
                    {
                        CategoryTypeProperty = Locale._T("Piping Annotation Categories"),
                        CategorySortingIndexProperty = 9
                    });
                }
                else if (modelCategoriesElectrical.Contains(cat.Id.GetHashCode()))
                {
                    //
                    this._categories2.Add(new CategoryData2(cat)
                    {
                        CategoryTypeProperty = Locale._T("Electrical Model Categories"),
                        CategorySortingIndexProperty = 5
                    });
                }
                //
                else if (annotationCategoriesElectrical.Contains(cat.Id.GetHashCode()))
                {
                    //
                    this._categories2.Add(new CategoryData2(cat)
                    {
                        CategoryTypeProperty = Locale._T("Electrical Annotation Categories"),
                        CategorySortingIndexProperty = 10
                    });
                }
                //
                else if (documentationCategories.Contains(cat.Id.GetHashCode()))
                {
                    //
                    this._categories2.Add(new CategoryData2(cat)
                    {
                        CategoryTypeProperty = VIEWS_SHEETS.Translate(),
                        IsAssembly = false,
                        CategorySortingIndexProperty = 20
                    });
                    // Only add view templates
                    if (documentationTemplateCategories.Contains(cat.Id.GetHashCode()))
                    {
                        //
                        this._categories2.Add(new CategoryData2(cat)
                        {
                            CategoryNameProperty = "View Templates".Translate(),
                            CategoryTypeProperty = VIEWS_SHEETS.Translate(),
                            CategorySortingIndexProperty = 20,
                            SkipViewTemplates = false
                        });
                    }
                }
            }

            //
            Category category = ElemExtensions.ToCategory((BuiltInCategory)(-2000181L), this.Controller.UiDoc);
            //
            if (category != null)
            {
                //
                this._categories2.Add(new CategoryData2(category)
                {
                    CategoryTypeProperty = Locale._T("Architecture Model Categories"),
                    CategorySortingIndexProperty = 1
                });
            }

            //
            category = ElemExtensions.ToCategory((BuiltInCategory)(-2001390L), this.Controller.UiDoc);
            //
            if (category != null)
            {
                //
                this._categories2.Add(new CategoryData2(category)
                {
                    CategoryTypeProperty = Locale._T("Architecture Model Categories"),
                    CategorySortingIndexProperty = 1
                });
            }

            //
            category = ElemExtensions.ToCategory((BuiltInCategory)(-2001393L), this.Controller.UiDoc);
            //
            if (category != null)
            {
                //
                this._categories2.Add(new CategoryData2(category)
                {
                    CategoryTypeProperty = Locale._T("Architecture Model Categories"),
                    CategorySortingIndexProperty = 1
                });
            }

            //
            category = ElemExtensions.ToCategory((BuiltInCategory)(-2001391L), this.Controller.UiDoc);
            //
            if (category != null)
            {
                //
                this._categories2.Add(new CategoryData2(category)
                {
                    CategoryTypeProperty = Locale._T("Architecture Model Categories"),
                    CategorySortingIndexProperty = 1
                });
            }

            //
            category = ElemExtensions.ToCategory((BuiltInCategory)(-2001392L), this.Controller.UiDoc);
            //
            if (category != null)
            {
                //
                this._categories2.Add(new CategoryData2(category)
                {
                    CategoryTypeProperty = Locale._T("Structure Model Categories"),
                    CategorySortingIndexProperty = 2
                });
            }

            //
            this._categories2.Add(new CategoryData2("Materials")
            {
                CategoryTypeProperty = Locale._T("Materials"),
                CategorySortingIndexProperty = 21
            });
            //
            this._categories2.Add(new CategoryData2("Worksets")
            {
                CategoryTypeProperty = Locale._T("Worksets"),
                CategorySortingIndexProperty = 22
            });
            //
            this._categories2.Add(new CategoryData2("Filters")
            {
                CategoryTypeProperty = Locale._T("Filters"),
                CategorySortingIndexProperty = 24
            });
            //
            this._categories2.Add(new CategoryData2("Project Information")
            {
                CategoryTypeProperty = Locale._T("Project Information"),
                CategorySortingIndexProperty = 25
            });


            //
            category = ElemExtensions.ToCategory((BuiltInCategory)(-2000510L), this.Controller.UiDoc);
            //
            if (category != null)
            {
                //
                this._categories2.Add(new CategoryData2(category)
                {
                    CategoryTypeProperty = VIEWS_SHEETS.Translate(),
                    CategorySortingIndexProperty = 20
                });
            }

            //
            this._categories2 = this._categories2.OrderBy(c => c.CategorySortingIndexProperty)
                .ThenBy(x => x.CategoryNameProperty)
                .ToList();
            //
            BindCategories(string.Empty);
        }

        /// <summary>
        /// 
        /// </summary>
        private void BindCategories(string filter)
        {
            //
            if (filter.Length > 0)
            {
                //
                this._categories3 = this._categories2
                    .Where(c => !(c.CategoryNameProperty.IndexOf(filter, StringComparison.OrdinalIgnoreCase) == -1))
                    .OrderBy(c => c.CategorySortingIndexProperty)
                    .ThenBy(x => x.CategoryNameProperty)
                    .ToList();
            }
            else
            {
                //
                this._categories3 = this._categories2.OrderBy(c => c.CategoryNameProperty)
                    .OrderBy(c => c.CategorySortingIndexProperty)
                    .ThenBy(x => x.CategoryNameProperty)
                    .ToList();
            }

            //
            using (this.treeCategory.TreeView.DeferRefresh())
            {
                //
                this.treeCategory.TreeView.BeginUpdate();
                //
                this._helper.Init();
                //
                int count = this._categories3.Count;
                //
                for (int i = 0; i < count; i++)
                {
                    //
                    CategoryData2 item = this._categories3[i];
                    //
                    this._helper.AddNewNode(
                        item.CategoryNameProperty,
                        item,
                        true,
                        false,
                        item.CategoryTypeProperty);
                }
                //
                this._helper.UpdateCount(false);
                //
                this.treeCategory.TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataLinkCategoryForm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// 
        /// </summary>
        public void DisposeDataLinkCategoryForm()
        {
            //
            this.treeCategory.TreeView.NodeCheckedChanged -= this.TreeView_NodeCheckedChanged;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose, where disposing is
            // true, and only when it exists. Detaching NodeCheckedChanged is done by
            // DisposeDataLinkCategoryForm, which this override does not call, so callers that want
            // the handler removed call that method themselves.
            if (disposing && (components != null))
            {
                // Disposes every component that was added to the container.
                components.Dispose();
            }
            // Form disposal then releases the window handle and disposes the child controls,
            // including the buttons, the group box and the category tree.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the two buttons, the group box and the tree toolbar, sets their
        /// anchors, sizes and Tags, and wires up btnOK_Click, Load and FormClosed. It must run
        /// before the constructor localizes the form and reads this.Tag for the window title,
        /// because the form's Tag is assigned only here and reading it earlier would fail on a null
        /// Tag. The tree options turn on checkboxes, check buttons, expand-on-click and the filter
        /// text box whose TextChanged event the constructor subscribes to.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.treeCategory = new Mitero.Library.Components.TreeViewToolbar2();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(353, 533);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Tag = "Cancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(272, 533);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 100;
            this.btnOK.Tag = "OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.treeCategory);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(416, 515);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "Categories";
            this.groupBox1.Text = "Categories";
            // 
            // treeCategory
            // 
            this.treeCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeCategory.Mitero_ExpandOnClick = true;
            this.treeCategory.Mitero_ShowCheckBox = true;
            this.treeCategory.Mitero_ShowCheckButtons = true;
            this.treeCategory.Mitero_ShowCheckSelectedButton = false;
            this.treeCategory.Mitero_ShowExpandSelected = true;
            this.treeCategory.Mitero_ShowFilterButton = false;
            this.treeCategory.Mitero_ShowFilterTextBox = true;
            this.treeCategory.Location = new System.Drawing.Point(3, 16);
            this.treeCategory.Name = "treeCategory";
            this.treeCategory.Size = new System.Drawing.Size(410, 496);
            this.treeCategory.TabIndex = 0;
            // 
            // DataLinkCategoryForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 568);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "DataLinkCategoryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Select Categories";
            this.Text = "Select Categories";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataLinkCategoryForm_FormClosed);
            this.Load += new System.EventHandler(this.DataLinkCategoryForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
