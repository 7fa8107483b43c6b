/*
 * Lists the active Revit document's editable, exportable families in a checkbox tree grouped by
 * category, shows a preview of the selected family, and saves each checked family as an .rfa file
 * into a category subfolder of a chosen folder. The target folder lives in _path, which the
 * constructor seeds from saved settings and which browsing, combobox changes and the Export button
 * all update, adding a trailing separator so category names can be appended directly. The settings
 * also hold a semicolon-separated path history, the last used folder and the open-folder option,
 * and the Export button saves them. Each export run refills _checkedElements from the tree's
 * checked nodes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Data;
using W = System.Windows.Forms;
using Telerik.WinControls.UI;
using Mitero.Library.Components;
using Mitero.RevitXT.Library;
using Mitero.Library.Utilities;
using Mitero.Library.Extensions;
using Mitero.Library;

using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Family
{
    using File = System.IO.File;

    public partial class ExportForm : W.Form
    {
        private Document _doc;
        private Autodesk.Revit.UI.UIApplication _app;
        /// <summary>
        /// Target folder; after each update it ends with a directory separator, which
        /// ExportFamilies relies on when it joins the category name and file name onto it.
        /// </summary>
        private string _path;
        /// <summary>
        /// Set from the Yes/No answer when the target folder is not empty; while it is false,
        /// ExportFamilies skips files that already exist.
        /// </summary>
        private bool _overwrite = false;

        /// <summary>
        /// Refilled by GetCheckedNodes at the start of every ExportFamilies run; it is cleared
        /// first, so repeated exports do not list a family twice.
        /// </summary>
        private List<Autodesk.Revit.DB.Family> _checkedElements = new List<Autodesk.Revit.DB.Family>();

        /// <summary>
        /// One entry per listed family, added by GetExportableFamilies and reordered by category in
        /// BindData.
        /// </summary>
        private List<ExportFamilyData> _families = new List<ExportFamilyData>();
        private RadTreeHelper _helper;

        public ExportForm(Autodesk.Revit.UI.UIApplication app)
        {
            WindowHandle.FixDisplayScaling(this);
            this.InitializeComponent();
            // DPI scaling is applied after InitializeComponent, so it acts on the controls the
            // designer created.
            WindowHandle.ScaleByDpi(this);

            _doc = app.ActiveUIDocument.Document;
            _app = app;

            Mitero.Library.ControlLocalizator.Localize(this);
            // The Tag holds the untranslated title, which is passed through the locale lookup.
            this.Text = Mitero.Library.Locale._T(this.Tag.ToString());

            TelerikUtilities.SetTheme(treeView.TreeView);

            treeView.ToolStripSeparator2.Visible = false;
            progressBar.Visible = false;

            treeView.ButtonCollapseSelected.Visible = false;
            treeView.ButtonExpandSelected.Visible = false;
            treeView.TextBoxFilter.Visible = false;
            treeView.ToolStripLabel.Visible = false;
            treeView.ButtonFilter.Visible = false;

            // The helper wraps the inner tree view; BindData later uses it to rebuild, sort and
            // collapse the nodes.
            _helper = new RadTreeHelper(treeView.TreeView);
            _helper.ShowCheckboxesWithSelection();

            // Removed again in ExportForm_FormClosed.
            treeView.TreeView.SelectedNodeChanged += new RadTreeView.RadTreeViewEventHandler(TreeView_SelectedNodeChanged);
            treeView.TextBoxFilter.TextChanged += TextBoxFilter_TextChanged;

            // Fills the tree before the path controls are set up; this does not depend on the
            // folder.
            GetExportableFamilies();

            string defaultPath;
            if (Msg.BaseModuleID == 135) // BIMiTS-S use other path
                defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ExampleVendor\BIMiTs-S 2013\";
            else
                defaultPath = Library.Application.DefaultFamilyPath;

            // Add default path if valid //
            AddPathToTextBox(defaultPath);

            // Add more known paths from application options //
            foreach (string path in _app.Application.GetLibraryPaths().Values)
            {
                // Each library path from the Revit application options is offered too;
                // AddPathToTextBox adds only folders that exist and skips ones already listed.
                defaultPath = path;
                AddPathToTextBox(defaultPath);
            }

            if (Mitero.RevitXT.Properties.Settings.Default.PathList != "")
            {
                // The history is built by appending ";" plus a path, so it can start with a
                // separator: ";C:\A" splits into "" and "C:\A", and AddPathToTextBox ignores the
                // empty entry because of its length check.
                string[] usedPaths = Mitero.RevitXT.Properties.Settings.Default.PathList.Split(';');
                if ((usedPaths != null) && (usedPaths.Length > 0))
                {
                    foreach (var path in usedPaths)
                    {
                        AddPathToTextBox(path);
                    }
                }
            }

            chkOpen.Checked = Mitero.RevitXT.Properties.Settings.Default.OpenFolderAfterExport;

            // The last folder is reused only if it still exists; otherwise the application's
            // default family path is used.
            string lastSelectedPath = Mitero.RevitXT.Properties.Settings.Default.LastSelectedPath;
            if ((lastSelectedPath == null) || (lastSelectedPath == "") ||
                (!Directory.Exists(lastSelectedPath)))
            {
                _path = Library.Application.DefaultFamilyPath;
            }
            else
                _path = lastSelectedPath;

            // Directory must end with backslash "\" //
            _path = _path.EnsureEndsWith(Path.DirectorySeparatorChar.ToString());
            this.txtPath.Text = _path;        // show path in combobox //

            folderbrowserDialog.SelectedPath = _path;
            // The source-export button is hidden, so the form's own controls only run
            // ExportFamilies(false).
            btnExportSource.Visible = false;
        }

        /// <summary>
        /// Only nodes whose Value is ExportFamilyData update the preview; other nodes leave it
        /// unchanged.
        /// </summary>
        private void TreeView_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            RadTreeNode node = treeView.TreeView.SelectedNode;
            if (node != null)
            {
                ExportFamilyData editorData = node.Value as ExportFamilyData;
                if (editorData != null)
                {
                    GetSelectedPreview(editorData.FamilyElement);
                }
            }
        }

        private void TextBoxFilter_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            folderbrowserDialog.SelectedPath = _path;

            if (folderbrowserDialog.ShowDialog() == DialogResult.OK)
            {
                _path = folderbrowserDialog.SelectedPath;
                // The settings get the folder as the dialog returned it, without a trailing
                // separator. For example, the history holds "C:\Out" while the combobox shows
                // "C:\Out\".
                Mitero.RevitXT.Properties.Settings.Default.LastSelectedPath = _path;

                if (!Mitero.RevitXT.Properties.Settings.Default.PathList.Split(';').Contains(_path))
                    Mitero.RevitXT.Properties.Settings.Default.PathList += ";" + _path;

                _path = _path.EnsureEndsWith(Path.DirectorySeparatorChar.ToString());
                txtPath.Text = _path;      // show path in combobox //

                if (!txtPath.Items.Contains(_path))
                {
                    txtPath.Items.Add(_path);
                }
            }
        }

        /// <summary>
        /// Because btnOK carries DialogResult.OK, the form closes after this handler unless
        /// DialogResult is set back to None, as the error paths do.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A path has been edited by user, try to use new path //
            if (_path != txtPath.Text)
            {
                // Text typed into the combobox wins over _path; CreateDirectory does nothing for a
                // folder that already exists, so this only fails for invalid or inaccessible
                // paths.
                string lastPath = txtPath.Text;
                lastPath = lastPath.EnsureEndsWith(Path.DirectorySeparatorChar.ToString());

                try
                {
                    System.IO.Directory.CreateDirectory(lastPath);
                }
                catch (Exception ex)
                {
                    W.MessageBox.Show("Error while creating a directory:\n" + ex.Message);
                    Mitero.Library.MiteroLog.LogError(ex.ToString());
                    // Keeps the dialog open so the user can correct the path.
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (System.IO.Directory.Exists(lastPath))
                    _path = lastPath;
            }

            try
            {
                // Only when does not exist - avoid error //
                if (!System.IO.Directory.Exists(_path))
                    System.IO.Directory.CreateDirectory(_path);
            }
            catch (Exception ex)
            {
                W.MessageBox.Show("Error while creating a directory:\n" + ex.Message);
                Mitero.Library.MiteroLog.LogError(ex.ToString());
                this.DialogResult = DialogResult.None;
                return;
            }

            if (System.IO.Directory.Exists(_path))
            {
                // Ends with backslash "\" and show it in combobox //
                txtPath.Text = _path;

                // Yes allows overwriting, and No keeps existing files, which are then skipped.
                // Cancel returns before the export and before the settings are saved.
                if (!FileUtility.IsEmptyDirectory(_path))
                {
                    var rslt = W.MessageBox.Show(
                            string.Format(Locale._T("Directory {0} not empty. Do you wish to overwrite files?"), _path),
                            Locale._T("Export families"),
                            W.MessageBoxButtons.YesNoCancel);

                    if (rslt == W.DialogResult.Cancel)
                        return;
                    _overwrite = rslt == W.DialogResult.Yes;
                }

                // false means the files go into category subfolders of _path rather than to each
                // family's own file path.
                ExportFamilies(false);

                if (chkOpen.Checked)
                    ProcessFocus.ProcessStartEx(_path);
            }
            else
                W.MessageBox.Show(Locale._T("Folder does not exist!"));

            // The settings are saved even when the folder could not be used.
            Mitero.RevitXT.Properties.Settings.Default.LastSelectedPath = _path;
            Mitero.RevitXT.Properties.Settings.Default.OpenFolderAfterExport = chkOpen.Checked;
            Mitero.RevitXT.Properties.Settings.Default.Save();
        }
        private void txtPath_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combobox events go through RefreshFolder, which changes _path only when the
            // text names an existing folder.
            RefreshFolder();
        }

        private void txtPath_TextUpdate(object sender, EventArgs e)
        {
            RefreshFolder();
        }

        /// <summary> Exports checked families or their sources to folders. </summary>
        /// <param name="toSourcePath">if true: Export source files to their source path</param>
        private void ExportFamilies(bool toSourcePath)
        {
            _checkedElements.Clear();
            GetCheckedNodes(treeView.TreeView);
            string filePath = string.Empty;
            progressBar.Visible = true;

            // With nothing checked, the method returns here, before the progress bar is hidden
            // again.
            if (_checkedElements.Count < 1)
                return;
            // The ProgressBar default maximum is 100; with 3 checked families each step is 100 / 3
            // = 33, so the bar ends at 99. With more than 100 families, the step is 0.
            int pbarValue = 100 / _checkedElements.Count;

            // Check path //
            DirectoryInfo di = new DirectoryInfo(_path);

            foreach (Autodesk.Revit.DB.Family family in _checkedElements)       // counted at the beginning of the method //
            {
                Document famDoc = null;

                try {
                    // EditFamily opens a separate family document; if an exception leaves it open,
                    // the finally block closes it.
                    famDoc = _doc.EditFamily(family);
                    if (famDoc != null)
                    {
                        if (!toSourcePath)
                        {
                            // Each family goes into a subfolder named after its category, which is
                            // created when missing.
                            string categoryName = family.FamilyCategory.Name;
                            // Folder path //
                            if (!Directory.Exists(_path + categoryName))
                            {
                                // Create sub-folder at the path - named by the family category - if it does not exist yet //
                                Directory.CreateDirectory(_path + categoryName);
                            }

                            // For example, _path "C:\Out\", category "Doors" and family "Single"
                            // give "C:\Out\Doors\Single.rfa".
                            filePath = $@"{_path}{categoryName}\{family.Name}.rfa";

                            // Does the file with family exist? If yes increment progress bar value and continue to another family //
                            if (File.Exists(filePath) && !_overwrite)
                            {
                                progressBar.Value += pbarValue;
                                continue;
                            }
                            else
                                lblFamily.Text = filePath;
                        }
                        else
                        {
                            // A source export writes back to the family document's own path; if
                            // that path is empty, the IsEmpty check below skips saving.
                            filePath = famDoc.PathName;
                        }
                        if (!filePath.IsEmpty())
                        {
                            // Change slashes to be valid - with family name and file extension //
                            filePath = filePath.Replace(@"\", @"/");

                            // File path is not empty, save document to the new path //
                            if (File.Exists(filePath))
                                File.Delete(filePath);

                            SaveAsOptions opt = new SaveAsOptions();
                            opt.Compact = true;

                            famDoc.SaveAs(filePath, opt);
                        }

                        // Close family document - without saving //
                        famDoc.Close(false);
                        // Cleared so the finally block does not close the document a second time.
                        famDoc = null;

                        // Increase progress bar //
                        progressBar.Value += pbarValue;
                    }
                }
                catch (Exception e)
                {
                    // Log detailed errors while exporting families
                    Mitero.Library.MiteroLog.LogError(e.ToString());
                    // The error is reported for this family only; the loop goes on with the next
                    // one.
                    W.MessageBox.Show("Error while exporting family " + family.Name + ":\n" + e.Message);
                }
                finally
                {
                    if ((famDoc != null))
                    {
                        // Close family document - without saving //
                        famDoc.Close(false);
                        famDoc = null;
                    }
                }
            }

            lblFamily.Text = "";
            this.progressBar.Visible = false;
        }

        private void AddPathToTextBox(string path)
        {
            // A null or empty path adds nothing.
            if (path != null)
            {
                if (path.Length <= 0)
                    return;

                // If the path ends with a separator, GetDirectoryName returns the folder itself:
                // "C:\Lib\" gives "C:\Lib", and the separator is added back below. For a root such
                // as "C:\", GetDirectoryName returns null, so GetPathRoot supplies "C:\".
                string dirName = Path.GetDirectoryName(FileUtility.EnsureBackslashAtEnd(path));
                if (dirName == null)
                    dirName = Path.GetPathRoot(path);

                if (dirName != null)
                {
                    string validPath = FileUtility.EnsureBackslashAtEnd(dirName);
                    if (Directory.Exists(validPath))
                    {
                        // Import information about path to combobox and it's history //
                        if (!txtPath.Items.Contains(validPath))
                        {
                            // Add content string of stored location to combobox items //
                            txtPath.Items.Add(validPath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the preview from the first type of the family only. A family with no types yields
        /// null, which clears the picture box.
        /// </summary>
        private void GetSelectedPreview(Autodesk.Revit.DB.Family family)
        {
            Bitmap preview = null;
            List<FamilySymbol> symbols = family.GetFamilySymbols();
            foreach (FamilySymbol symbol in symbols)
            {
                Size size = new Size(128, 128);
                preview = symbol.GetPreviewImage(size);
                break;
            }
            Image oldPreview = this.picPreview.Image;
            this.picPreview.Image = preview;
            // The old image is disposed only after it has been replaced, so the picture box never
            // shows a disposed image.
            if (oldPreview != null)
                oldPreview.Dispose();
            picPreview.Refresh();
        }

        /// <summary>
        /// Collects every family in the document, keeps those that pass IsExportable and are
        /// editable, then builds the tree once.
        /// </summary>
        private void GetExportableFamilies()
        {
            FilteredElementCollector allFamilies;

            // All families that are currently loaded in the project
            allFamilies = new FilteredElementCollector(_doc);
            FilteredElementIterator allEnum = allFamilies.OfClass(typeof(Autodesk.Revit.DB.Family)).GetElementIterator();
            while (allEnum.MoveNext())
            {
                // Collect family from iterator //
                Autodesk.Revit.DB.Family family = allEnum.Current as Autodesk.Revit.DB.Family;

                // isEditable: "A Boolean value indicating whether this Family can be edited within the document." // example: Brick.rfa
                if (Library.Family.IsExportable(family) && family.IsEditable)
                {
                    AddTreeDataItem(family);
                }
            }


            BindData(null);
        }

        private void BindData(string filter)
        {
            // Sort data by families property - by the selected category (member of families property) //
            _families = _families.OrderBy(f => f.FamilyCategoryProperty).ToList();

            using (treeView.TreeView.DeferRefresh())
            {
                // DeferRefresh and BeginUpdate/EndUpdate batch the node changes, so the tree
                // redraws once after the rebuild.
                this.treeView.TreeView.BeginUpdate();

                // Resets the helper's state before nodes are added again.
                _helper.Init();

                int count = _families.Count;
                for (int i = 0; i < count; i++)
                {
                    ExportFamilyData data = _families[i];

                    // Key (string) for tree view is a description parameter (name for user, property parameter based on selected language) - use it for sorting - parameter both sortingValue and propertyValue //
                    _helper.AddNewNode(data.FamilyDescriptionProperty,
                        data, true, false, data.FamilyCategoryProperty);

                }

                // After sorting, all category nodes are collapsed, so the tree opens showing
                // categories only.
                _helper.SortAndUpdateCount(false);

                _helper.CollapseNodes();

                this.treeView.TreeView.EndUpdate();
            }
        }

        private void AddTreeDataItem(Autodesk.Revit.DB.Family family)
        {
            ExportFamilyData newData = new ExportFamilyData(family);
            _families.Add(newData);
        }

        // Check if checkbox "checked" property is set //
        private void GetCheckedNodes(RadTreeView treeView)
        {
            // Only nodes carrying ExportFamilyData add a family, and the list is appended to, not
            // replaced, which is why ExportFamilies clears it first.
            foreach (RadTreeNode node in treeView.CheckedNodes)
            {
                ExportFamilyData editorData = node.Value as ExportFamilyData;
                if (editorData != null)
                {
                    _checkedElements.Add(editorData.FamilyElement);     // add element to checked elements list, use it then inside of export method ..
                }
            }
        }
        /// <summary>
        /// Like the browse handler, this records the folder in the history without a trailing
        /// separator, then adds the separator to _path.
        /// </summary>
        private void RefreshFolder()
        {
            if (Directory.Exists(txtPath.Text))
            {
                _path = txtPath.Text;
                if (!Mitero.RevitXT.Properties.Settings.Default.PathList.Split(';').Contains(_path))
                    Mitero.RevitXT.Properties.Settings.Default.PathList += ";" + _path;

                _path = _path.EnsureEndsWith(Path.DirectorySeparatorChar.ToString());
            }
        }

        private void btnExportSource_Click(object sender, EventArgs e)
        {
            // Saves each checked family to its own file path instead of the chosen folder.
            ExportFamilies(true);
        }

        private void ExportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes the subscriptions made in the constructor.
            treeView.TreeView.SelectedNodeChanged -= new RadTreeView.RadTreeViewEventHandler(TreeView_SelectedNodeChanged);
            treeView.TextBoxFilter.TextChanged -= TextBoxFilter_TextChanged;
        }
    }
}
