/*
 * Lets the user pick a root folder, shows its subfolders and .rfa family files as a checkable tree
 * with a thumbnail list beside it, and loads the checked families into the Revit document. The
 * constructor restores saved settings, fills the path combo box, sets the update flag and calls
 * FillTreeView. FillTreeView calls PopulateFolder recursively and then RefreshListView. Tree and
 * list view checkboxes mirror each other through a shared guard flag. On Import, ImportFamilies
 * saves settings and reads type catalogs into _families for ImportSymbolForm; it loads the other
 * checked .rfa files directly.
 */
#pragma warning disable CS8620, CS8618, CA1416

#pragma warning disable CA1416

namespace Mitero.RevitXT.Family;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.Library.Utilities;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Components;
using Telerik.WinControls.UI;
using Application = Mitero.RevitXT.Library.Application;
using Family = Autodesk.Revit.DB.Family;
using File = System.IO.File;
using Form = System.Windows.Forms.Form;
using Point = System.Drawing.Point;
using View = System.Windows.Forms.View;

/// <summary>
///     Dialog for importing selected families on a directory basis.
/// </summary>
public class ImportForm : Form
{
    /// <summary>
    /// One entry per type row of each checked family's type catalog, added by AddFamilyFromFilePath
    /// and handed to ImportSymbolForm.
    /// </summary>
    private readonly List<ImportFamilyData> _families = [];

    /// <summary>
    /// Keyed by a node's semicolon-separated FullPath; RefreshListView adds an empty value only for
    /// families that have no sidecar .png.
    /// </summary>
    private readonly Dictionary<string, string> _versions = [];

    private Document _doc = null!;
    private UIApplication _app = null!;
    private Image _favIcon = null!;
    private Image _folderClosedIcon = null!;
    private Image _folderOpenedIcon = null!;
    private Image _rfaIcon = null!;

    /// <summary>
    /// Snapshot of the tree's checked nodes, taken when Import is pressed and used by both import
    /// passes.
    /// </summary>
    private CheckedTreeNodeCollection _checkedNodes = null!;

    public ImportForm(Document doc, UIApplication app)
    {
        // The display scaling fix must come before InitializeComponent and the DPI scaling after
        // it, once the controls exist.
        WindowHandle.FixDisplayScaling(this);
        this.InitializeComponent();
        WindowHandle.ScaleByDpi(this);

        ControlLocalizator.Localize(this);

        // Tag holds the untranslated title set by the designer, so localisation always starts from
        // the same key.
        this.Text = Locale._T(this.Tag.ToString());

        TelerikUtilities.SetTheme(treeViewToolbar1.TreeView);
        treeViewToolbar1.ToolStripSeparator2.Visible = false;
        treeViewToolbar1.TextBoxFilter.TextChanged += TextBoxFilter_TextChanged;
        _helper = new RadTreeHelper(treeViewToolbar1.TreeView);
        _helper.ShowCheckboxesWithSelection();

        treeViewToolbar1.TreeView.SelectedNodeChanged += TreeView_SelectedNodeChanged;
        treeViewToolbar1.TreeView.NodeCheckedChanged += TreeView_NodeCheckedChanged;

        _folderClosedIcon = new Icon(Properties.Resources.Folder_Closed_16, 16, 16).ToBitmap();
        _folderOpenedIcon = new Icon(Properties.Resources.Folder_Opened_Empty_16, 16, 16).ToBitmap();
        _rfaIcon = new Icon(Properties.Resources.File_Family_16, 16, 16).ToBitmap();

        // Only 32 and 72 are kept; any other saved size falls back to 128, for example a stored 64
        // becomes 128. Checking a radio button also raises its CheckedChanged handler before the
        // explicit call below.
        var thumbnailSize = Properties.Settings.Default.ThumbnailSize;
        switch (thumbnailSize)
        {
            case 32:
                btn32.Checked = true;
                break;
            case 72:
                btn72.Checked = true;
                break;
            default:
                btn128.Checked = true;
                thumbnailSize = 128;
                break;
        }

        // Stores the normalised size in settings and rebuilds the list view; no node is selected
        // yet, so the list is just cleared.
        SetThumbnailSize(thumbnailSize);

        _doc = doc;
        _app = app;

        progressBar.Visible = false;

        // The two radio buttons are mirrored from one saved bool, so exactly one of them starts
        // checked.
        var overwriteParametersSetting = Properties.Settings.Default.OverwriteParameters;
        rbOverwriteParameters.Checked = overwriteParametersSetting;
        rbOverwriteGraphics.Checked = !overwriteParametersSetting;

        // The folder picture panel stays hidden until RefreshListView finds a folder.png.
        splitPreview.Panel2Collapsed = true;

        string defaultFamilyPath;
        if (Msg.BaseModuleID == 135)
        {
            defaultFamilyPath = $@"{Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)}\Example Partner\Partner Suite 2013\";
        }
        else
        {
            defaultFamilyPath = Application.DefaultFamilyPath;
        }

        // AddPathToTextBox ignores empty or missing folders, so only existing paths reach the
        // combo box.
        AddPathToTextBox(defaultFamilyPath);

        // Each library path configured in Revit is offered as well; the variable is reused only as
        // the argument.
        foreach (var loadedFamilyPath in _app.Application.GetLibraryPaths().Values)
        {
            defaultFamilyPath = loadedFamilyPath;
            AddPathToTextBox(defaultFamilyPath);
        }

        // PathList is joined with ';' and appended as ";" + path, so it can start with an empty
        // element; AddPathToTextBox skips that because of its length check.
        if (Properties.Settings.Default.PathList != "")
        {
            var array = Properties.Settings.Default.PathList.Split(separator: ';');

            if (array != null && array.Length > 0)
            {
                foreach (var item in array) AddPathToTextBox(item);
            }
        }

        var path0 = Properties.Settings.Default.LastSelectedPath;
        // Falls back to the default family path when no folder was saved or the saved folder no
        // longer exists.
        if (path0 == null || path0 == "" || Directory.Exists(path0) == false)
            path = Application.DefaultFamilyPath;
        else
            path = path0;

        // The trailing separator matters: FillTreeView strips the last character to build the root
        // node text.
        path = path.EnsureEndsWith(Path.DirectorySeparatorChar.ToString());

        txtPath.Text = path;
        folderBrowserDialog.SelectedPath = path;

        chkShowBackupFiles.Checked = Properties.Settings.Default.ShowBackupFiles;

        // FillTreeView and FilterTreeView do nothing while update is false, so any refresh raised
        // during setup above is ignored.
        update = true;

        FillTreeView();
    }

    private void TextBoxFilter_TextChanged(object sender, EventArgs e)
    {
        FilterTreeView();
    }

    /// <summary>
    /// Browse replaces the root folder; the path goes into PathList before the separator is
    /// appended, but into the combo box after it.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        folderBrowserDialog.SelectedPath = path;
        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
        {
            treeViewToolbar1.TreeView.Nodes.Clear();

            path = folderBrowserDialog.SelectedPath;

            if (!Properties.Settings.Default.PathList.Split(';').Contains(path))
                Properties.Settings.Default.PathList += ";" + path;

            path = path.EnsureEndsWith(Path.DirectorySeparatorChar.ToString());

            txtPath.Text = path;

            if (!txtPath.Items.Contains(path))
                txtPath.Items.Add(path);
            FillTreeView();
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        // ImportFamilies returns None when nothing is checked, which keeps the modal dialog open;
        // OK closes it.
        DialogResult = ImportFamilies();
    }

    private void txtPath_TextChanged(object sender, EventArgs e)
    {
        RefreshFolder();
    }

    private void txtPath_SelectedIndexChanged(object sender, EventArgs e)
    {
        RefreshFolder();
    }

    private void TreeView_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
    {
        // The list is rebuilt only when the new node differs from _previousNode.
        if (e.Node != null && _previousNode != e.Node)
        {
            RefreshListView();
        }
    }

    private void thumbSize_ValueChanged(object sender, decimal value)
    {
    }

    /// <summary>
    /// Guards against ping-pong: setting node.Checked raises the tree's NodeCheckedChanged, and
    /// setting item.Checked raises ItemChecked; whichever runs second sees the flag and returns.
    /// </summary>
    private bool _updatingCheckBoxes = false;

    private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
        if (!_updatingCheckBoxes)
        {
            _updatingCheckBoxes = true;

            // Update the RadTreeView checkbox state
            RadTreeNode node = (RadTreeNode)e.Item.Tag;
            // Tag holds the tree node that RefreshListView assigned to this item.
            node.Checked = e.Item.Checked;

            _updatingCheckBoxes = false;
        }
    }

    private void TreeView_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
    {
        if (!_updatingCheckBoxes)
        {
            _updatingCheckBoxes = true;

            // Update the checkbox state in the list view item
            RadTreeNode node = e.Node;
            // Linear search by reference; only nodes currently shown as list items have a
            // counterpart to update.
            foreach (ListViewItem item in listView1.Items)
            {
                if (item.Tag == node)
                {
                    item.Checked = node.Checked;
                    break;
                }
            }

            _updatingCheckBoxes = false;
        }
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);
        // Persists settings changed during the session, such as ThumbnailSize and PathList, even
        // when the dialog is cancelled.
        Properties.Settings.Default.Save();
    }

    private void txtPath_TextUpdate(object sender, EventArgs e)
    {
        RefreshFolder();
    }

    private void btn32_CheckedChanged(object sender, EventArgs e)
    {
        SetThumbnailSize(32);
    }

    private void btn72_CheckedChanged(object sender, EventArgs e)
    {
        SetThumbnailSize(72);
    }

    private void btn128_CheckedChanged(object sender, EventArgs e)
    {
        SetThumbnailSize(128);
    }

    /// <summary>
    /// The size is saved at once, and the list view is rebuilt because its ImageList size is fixed
    /// when it is created.
    /// </summary>
    private void SetThumbnailSize(int value)
    {
        Properties.Settings.Default.ThumbnailSize = value;
        RefreshListView();
    }

    /// <summary>
    /// Current root folder; once set it carries a trailing separator.
    /// </summary>
    private string path = string.Empty;
    public bool OverwriteParameters
    {
        // Passed as both arguments of OverwriteParameterLoadOptions when families are loaded.
        get { return rbOverwriteParameters.Checked; }
    }

    private void AddPathToTextBox(string path)
    {
        if (path != null && path.Length > 0)
        {
            // Appending a backslash makes GetDirectoryName return the folder itself, not its
            // parent: "C:\Fam" becomes "C:\Fam\" and yields "C:\Fam". A drive root such as "C:\"
            // yields null, so GetPathRoot supplies "C:\".
            var dicrectoryName = Path.GetDirectoryName(path.EnsureEndsWith("\\"));
            if (dicrectoryName == null)
                dicrectoryName = Path.GetPathRoot(path);

            if (dicrectoryName != null)
            {
                var strPath = FileUtility.EnsureBackslashAtEnd(dicrectoryName);
                if (Directory.Exists(strPath))
                {
                    // Duplicates are detected by exact string match only.
                    if (!txtPath.Items.Contains(strPath))
                        txtPath.Items.Add(strPath);
                }
            }
        }
    }

    /// <summary>
    ///     ListView 的当前展示
    /// </summary>
    [Obfuscation(Feature = "renaming")]
    private void RefreshListView()
    {
        // Collects leaf nodes: the selection itself if it is a leaf, otherwise only its direct
        // leaf children. Files in deeper subfolders are not shown. Folder nodes are added only
        // when they contain files, so leaves are family files.
        var nodes = new LinkedList<RadTreeNode>();
        var selectedNode = treeViewToolbar1.TreeView.SelectedNode;

        if (selectedNode == null)
        {
            listView1.Items.Clear();  // Clear the list view if no node is selected
            return;
        }

        if (selectedNode.Nodes.Count == 0)
        {
            nodes.AddLast(selectedNode);
        }
        else
        {
            for (var i = 0; i < selectedNode.Nodes.Count; i++)
            {
                var node = selectedNode.Nodes[i];
                if (node.Nodes.Count == 0)
                    nodes.AddLast(node);
            }
        }


        var xpath = string.Empty;
        try
        {
            // Tree paths use ';' between levels, and the root node's text is the absolute folder,
            // so "C:\Fam;Doors;D1.rfa" becomes "C:\Fam\Doors\D1.rfa".
            xpath = treeViewToolbar1.TreeView.SelectedNode.FullPath.Replace(";", "\\");
        }
        catch (Exception)
        {
            // ignored
            return;
        }


        // When a file is selected, xpath falls back to its folder, so favicon.png and folder.png
        // are read from the containing folder.
        if (!Directory.Exists(xpath))
            xpath = Path.GetDirectoryName(xpath);

        var faviconPath = $"{xpath}\\favicon.png";
        _favIcon = FileUtility.GetImageFromFile(faviconPath);

        // Every thumbnail is scaled by the ImageList to the square size from settings.
        var largeImages = new ImageList
        {
            ImageSize = new Size(Properties.Settings.Default.ThumbnailSize, Properties.Settings.Default.ThumbnailSize)
        };

        for (var i = 0; i < nodes.Count; i++)
        {
            var locked = false;
            // A same-named .png next to the .rfa takes priority; only when it is missing is the
            // preview read from the family file. The loader's bool result goes into locked.
            var familyPath = ReplaceExtension(nodes.ElementAt(i).FullPath, ".rfa");
            var familyImage = FileUtility.GetImageFromFile(ReplaceExtension(nodes.ElementAt(i).FullPath, ".png"));

            if (familyImage == null)
            {
                var version = string.Empty;
                var fullPath = nodes.ElementAt(i).FullPath;

                locked = RevitPreviewLoader.LoadPreview(familyPath, out familyImage);

                if (!_versions.ContainsKey(fullPath))
                    _versions.Add(fullPath, version);
            }

            // Without any image a blank 128x128 bitmap is used. With a found image locked is
            // forced to true, so the lock overlay is drawn only on the blank placeholder, and only
            // when the loader returned false.
            if (familyImage == null)
                familyImage = new Bitmap(128, 128);
            else
                locked = true;

            if (!locked)
            {
                // draw lock image
                using var g = Graphics.FromImage(familyImage);
                g.DrawImage(Properties.Resources.SecurityLock_32, new Point(0, 0));
                g.Save();
            }

            // draw favicon
            if (_favIcon != null)
            {
                using var g = Graphics.FromImage(familyImage);
                g.DrawImage(_favIcon, new Point(0, 0));
                g.Save();
            }

            largeImages.Images.Add(familyImage);
        }

        listView1.BeginUpdate();
        listView1.Items.Clear();
        listView1.View = View.LargeIcon;
        // The old ImageList is disposed only after the list view has switched to the new one.
        var previousImages = listView1.LargeImageList;
        listView1.LargeImageList = largeImages;
        previousImages?.Dispose();
        // Item i uses image i because both were built from nodes in the same order.
        for (var i = 0; i < largeImages.Images.Count; i++)
        {
            var item = new ListViewItem
            {
                Tag = nodes.ElementAt(i),
                Checked = nodes.ElementAt(i).Checked
            };

            item.ImageIndex = i;
            var text = nodes.ElementAt(i).Text;
            // Drops the last four characters, the ".rfa" extension, from the file name shown.
            text = text.Remove(text.Length - 4);
            item.Text = text;
            listView1.Items.Add(item);
        }

        listView1.EndUpdate();

        var folderInfoPath = $"{xpath}\\folder.png";
        var previousFolderImage = picFolder.Image;
        if (File.Exists(folderInfoPath))
        {
            // The bitmap is copied and the file-backed one disposed, so GDI+ does not keep
            // folder.png locked; the previous picture is disposed after it is replaced.
            using (var fileImage = new Bitmap(folderInfoPath))
                picFolder.Image = new Bitmap(fileImage);
            splitPreview.Panel2Collapsed = false;
        }
        else
        {
            picFolder.Image = null;
            splitPreview.Panel2Collapsed = true;
        }

        previousFolderImage?.Dispose();
    }

    private RadTreeHelper _helper;

    /// <summary>
    /// Only an existing folder is accepted, so partial typing is ignored; PathList is updated the
    /// same way as in the browse handler.
    /// </summary>
    private void RefreshFolder()
    {
        if (Directory.Exists(txtPath.Text))
        {
            path = txtPath.Text;
            if (!Properties.Settings.Default.PathList.Split(';').Contains(path))
                Properties.Settings.Default.PathList += ";" + path;
            path = path.EnsureEndsWith(Path.DirectorySeparatorChar.ToString());
            FillTreeView();
        }
    }

    private string ReplaceExtension(string path, string newExtension)
    {
        // Converts a tree FullPath into a file path before swapping the extension.
        path = path.Replace(";", "\\");
        return Path.ChangeExtension(path, newExtension);
    }

    private void FilterTreeView()
    {
        // Also keeps the filter-text clear inside FillTreeView from re-filtering, since update is
        // false while the tree is rebuilt.
        if (update == false)
            return;
        treeViewToolbar1.TreeView.Filter = treeViewToolbar1.TextBoxFilter.Text;
    }

    /// <summary>
    /// Root tree node, kept so its children can be cleared before the next rebuild.
    /// </summary>
    private RadTreeNode _parent;
    private RadTreeNode? _previousNode;
    private bool update;
    /// <summary>
    /// update also acts as a re-entrancy guard: it is false for the whole rebuild and set back to
    /// true afterwards, even when the folder does not exist.
    /// </summary>
    private void FillTreeView()
    {
        if (update == false)
            return;

        update = false;

        var folder = new DirectoryInfo(path);
        if (folder.Exists)
        {
            using (treeViewToolbar1.TreeView.DeferRefresh())
            {
                treeViewToolbar1.TreeView.BeginUpdate();
                _helper.Init();

                _parent?.Nodes.Clear();

                // Because the filter text is cleared before PopulateFolder runs, a rebuild here
                // always lists all .rfa files.
                treeViewToolbar1.TextBoxFilter.Text = string.Empty;

                _parent = new RadTreeNode { Name = folder.Name, Text = path.Substring(0, path.Length - 1) };
                _parent.Image = _folderClosedIcon;
                if (_parent.TreeViewElement != null)
                {
                    _parent.TreeViewElement.CollapseImage = _folderClosedIcon;
                    _parent.TreeViewElement.ExpandImage = _folderOpenedIcon;
                }

                // The root is added only when the folder tree holds at least one shown family, so
                // an empty folder leaves the tree empty.
                if (PopulateFolder(folder, _parent))
                    treeViewToolbar1.TreeView.Nodes.Add(_parent);

                treeViewToolbar1.ExpandAll();
                RefreshListView();

                // With this setting only the root stays expanded after the ExpandAll above.
                if (Properties.Settings.Default.CollapseImportFamilyTree)
                {
                    if (treeViewToolbar1.TreeView.Nodes.Count > 0)
                    {
                        treeViewToolbar1.TreeView.CollapseAll();
                        treeViewToolbar1.TreeView.Nodes[0].Expand();
                    }
                }

                treeViewToolbar1.TreeView.EndUpdate();
            }
        }

        update = true;
    }

    /// <summary>
    /// Returns true when this folder or any subfolder produced a file node. A subfolder node is
    /// attached only in that case, so empty branches are pruned. A folder that denies access
    /// returns false and drops only its own subtree.
    /// </summary>
    private bool PopulateFolder(DirectoryInfo folder, RadTreeNode parentNode)
    {
        try
        {
            var ret = false;

            // folders
            var directories = folder.GetDirectories();
            if (directories.Length > 0)
            {
                var name = string.Empty;
                RadTreeNode node = null;
                foreach (var item in directories)
                {
                    name = item.Name;

                    node = new RadTreeNode { Name = name, Text = name };


                    node.Image = _folderClosedIcon;
                    if (node.TreeViewElement != null)
                    {
                        node.TreeViewElement.CollapseImage = _folderClosedIcon;
                        node.TreeViewElement.ExpandImage = _folderOpenedIcon;
                    }

                    // Tag keeps the directory's full path, while Text is only its name.
                    node.Tag = item.FullName;

                    if (PopulateFolder(item, node))
                    {
                        parentNode.Nodes.Add(node);
                        ret = true;
                    }
                }
            }

            // get files
            FileInfo[] files;
            var filter = treeViewToolbar1.TextBoxFilter.Text;
            // If the folder path already contains the filter text, all families are listed;
            // otherwise only names containing it. With filter "door", "C:\Fam\Doors" lists every
            // .rfa, but "C:\Fam\Windows" lists only "*door*.rfa".
            if (filter.Length > 0 && !folder.FullName.Contains(filter, StringComparison.InvariantCultureIgnoreCase))
                files = folder.GetFiles($"*{filter}*.rfa");
            else
                files = folder.GetFiles("*.rfa");

            if (files.Length > 0)
            {
                RadTreeNode node = null;
                foreach (var item in files)
                {
                    // ignore .Backup.rfa and .00x.rfa files
                    if (!chkShowBackupFiles.Checked && Mitero.RevitXT.Library.File.IsBackupFile(item.FullName))
                        continue;

                    // Name and Tag hold the full path; Text is the file name, which
                    // RefreshListView trims for display.
                    node = new RadTreeNode
                    {
                        Name = item.FullName,
                        Text = item.Name,
                        Image = _rfaIcon,
                        Tag = item.FullName
                    };


                    parentNode.Nodes.Add(node);
                    ret = true;

                }
            }


            return ret;
        }
        catch (UnauthorizedAccessException ex)
        {
            Console.WriteLine(ex.Message);
            return false;
        }
    }

    private void chkBackup_CheckedChanged(object sender, EventArgs e)
    {
        // Rebuilds the tree so backup files are added or removed at once.
        FillTreeView();
    }

    private DialogResult ImportFamilies()
    {
        // save to config
        Properties.Settings.Default.ShowBackupFiles = chkShowBackupFiles.Checked;
        // Settings are saved before anything is checked, so choices persist even when nothing is
        // imported.
        Properties.Settings.Default.OverwriteParameters = rbOverwriteParameters.Checked;
        Properties.Settings.Default.LastSelectedPath = path;
        Properties.Settings.Default.Save();

        _checkedNodes = treeViewToolbar1.TreeView.CheckedNodes;

        // get the selected root dir
        var root = new DirectoryInfo(path);
        _ = root.Root.FullName;

        // nothing is selected - return
        if (_checkedNodes.Count == 0)
            return DialogResult.None;

        if (_checkedNodes.Count > 0)
        {
            // First pass: a checked family whose type catalog (.txt with the same name) exists has
            // its types read into _families. Folder nodes fail the file lookups in both passes.
            foreach (var node in _checkedNodes)
            {
                var filePath = node.FullPath.Replace(";", "\\");
                var fi = new FileInfo(filePath);

                // families with a type catalog
                if (File.Exists(filePath.ToLower().Replace(".rfa", ".txt")))
                    AddFamilyFromFilePath(filePath);
            }
        }

        IFamilyLoadOptions loadOptions = new OverwriteParameterLoadOptions(OverwriteParameters, OverwriteParameters);

        Family pf = null;
        var bImportFamilies = true;

        if (_families.Count > 0)
        {
            // Catalog families are imported through ImportSymbolForm; cancelling it also skips the
            // direct loads below.
            using var dlg = new ImportSymbolForm(_doc, _families, loadOptions);
            dlg.ShowDialog();
            if (dlg.DialogResult == DialogResult.Cancel) bImportFamilies = false;
        }

        if (bImportFamilies && _checkedNodes.Count > 0)
        {
            // Integer step: 3 nodes give 33 each and end at 99, while more than 100 nodes give a
            // step of 0, so the bar never passes 100.
            var step = 100 / _checkedNodes.Count;
            progressBar.Visible = true;
            foreach (var node in _checkedNodes)
            {
                var xpath = node.FullPath.Replace(";", "\\");

                var fi = new FileInfo(xpath);

                var txtPath = Path.ChangeExtension(xpath, ".txt");

                // Loads only .rfa files without a type catalog, since those with one went through
                // ImportSymbolForm.
                if (string.Equals(fi.Extension, ".rfa", StringComparison.OrdinalIgnoreCase) && !File.Exists(txtPath))
                    _doc.LoadFamily(xpath, loadOptions, out pf);
                progressBar.Value = progressBar.Value + step;
            }
        }

        return DialogResult.OK;
    }

    private void AddFamilyFromFilePath(string familyPath)
    {
        // Family name is the file name minus its four-character extension.
        var txtPath = familyPath.ToLower().Replace(".rfa", ".txt");

        var xfi = new FileInfo(familyPath);
        var familyName = xfi.Name;
        familyName = familyName.Substring(0, familyName.Length - 4);

        using var sr = new StreamReader(txtPath);
        // The catalog's first line is a header and is skipped. In each later line the first comma
        // field is the type name, with doubled quotes collapsed: "Type 1,600,2100" gives "Type 1".
        _ = sr.ReadLine();
        while (!sr.EndOfStream)
        {
            var line = sr.ReadLine();
            var split = line.Split(',');
            var typeName = split[0];
            typeName = typeName.Replace("\"\"", "\"");
            var familyData = new ImportFamilyData(familyName, familyPath, typeName);

            _families.Add(familyData);
        }
    }

    private bool CheckFolderEmpty(string path)
    {
        // Throws for a null or empty path and for a missing folder; returns true only when the
        // folder holds no files and no subfolders.
        if (string.IsNullOrEmpty(path))
        {
            throw new ArgumentNullException("path");
        }

        var di = new DirectoryInfo(path);

        if (di.Exists)
        {
            return (di.GetFileSystemInfos().Length == 0);
        }

        throw new DirectoryNotFoundException();
    }

    private void ImportForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Detaches the tree handlers that the constructor attached.
        treeViewToolbar1.TreeView.SelectedNodeChanged -= TreeView_SelectedNodeChanged;
        treeViewToolbar1.TreeView.NodeCheckedChanged -= TreeView_NodeCheckedChanged;
    }

    protected override void Dispose(bool disposing)
    {
        // Disposing components releases designer-owned items such as imageList1.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportForm));
            folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            btnBrowse = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            imageList1 = new System.Windows.Forms.ImageList(components);
            label1 = new System.Windows.Forms.Label();
            progressBar = new System.Windows.Forms.ProgressBar();
            rbOverwriteGraphics = new System.Windows.Forms.RadioButton();
            rbOverwriteParameters = new System.Windows.Forms.RadioButton();
            grpPreview = new System.Windows.Forms.GroupBox();
            splitPreview = new System.Windows.Forms.SplitContainer();
            btn72 = new System.Windows.Forms.RadioButton();
            btn128 = new System.Windows.Forms.RadioButton();
            btn32 = new System.Windows.Forms.RadioButton();
            listView1 = new System.Windows.Forms.ListView();
            lblSwatchSize = new System.Windows.Forms.Label();
            picFolder = new System.Windows.Forms.PictureBox();
            txtPath = new System.Windows.Forms.ComboBox();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            treeViewToolbar1 = new Mitero.Library.Components.TreeViewToolbar2();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            chkShowBackupFiles = new System.Windows.Forms.CheckBox();
            grpPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitPreview).BeginInit();
            splitPreview.Panel1.SuspendLayout();
            splitPreview.Panel2.SuspendLayout();
            splitPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picFolder).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // btnBrowse
            // 
            btnBrowse.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnBrowse.Location = new System.Drawing.Point(954, 6);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new System.Drawing.Size(34, 23);
            btnBrowse.TabIndex = 1001;
            btnBrowse.Tag = "...";
            btnBrowse.Text = "...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += button1_Click;
            // 
            // btnOK
            // 
            btnOK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnOK.Location = new System.Drawing.Point(831, 703);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 22);
            btnOK.TabIndex = 100;
            btnOK.Tag = "Import";
            btnOK.Text = "Import";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(912, 703);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 22);
            btnCancel.TabIndex = 101;
            btnCancel.Tag = "Cancel";
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            imageList1.Images.SetKeyName(0, "");
            imageList1.Images.SetKeyName(1, "");
            imageList1.Images.SetKeyName(2, "");
            imageList1.Images.SetKeyName(3, "");
            imageList1.Images.SetKeyName(4, "");
            imageList1.Images.SetKeyName(5, "");
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(12, 11);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(128, 13);
            label1.TabIndex = 9;
            label1.Tag = "Family path:";
            label1.Text = "Family path:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // progressBar
            // 
            progressBar.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            progressBar.Location = new System.Drawing.Point(12, 702);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(536, 23);
            progressBar.TabIndex = 10;
            // 
            // rbOverwriteGraphics
            // 
            rbOverwriteGraphics.AutoSize = true;
            rbOverwriteGraphics.Checked = true;
            rbOverwriteGraphics.Location = new System.Drawing.Point(5, 18);
            rbOverwriteGraphics.Name = "rbOverwriteGraphics";
            rbOverwriteGraphics.Size = new System.Drawing.Size(113, 17);
            rbOverwriteGraphics.TabIndex = 2003;
            rbOverwriteGraphics.TabStop = true;
            rbOverwriteGraphics.Tag = "Overwrite graphics";
            rbOverwriteGraphics.Text = "Overwrite graphics";
            rbOverwriteGraphics.UseVisualStyleBackColor = true;
            // 
            // rbOverwriteParameters
            // 
            rbOverwriteParameters.AutoSize = true;
            rbOverwriteParameters.Location = new System.Drawing.Point(5, 41);
            rbOverwriteParameters.Name = "rbOverwriteParameters";
            rbOverwriteParameters.Size = new System.Drawing.Size(125, 17);
            rbOverwriteParameters.TabIndex = 2004;
            rbOverwriteParameters.Tag = "Overwrite parameters";
            rbOverwriteParameters.Text = "Overwrite parameters";
            rbOverwriteParameters.UseVisualStyleBackColor = true;
            // 
            // grpPreview
            // 
            grpPreview.Controls.Add(splitPreview);
            grpPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            grpPreview.Location = new System.Drawing.Point(3, 76);
            grpPreview.Name = "grpPreview";
            grpPreview.Size = new System.Drawing.Size(634, 586);
            grpPreview.TabIndex = 19;
            grpPreview.TabStop = false;
            grpPreview.Tag = "Preview";
            grpPreview.Text = "Preview";
            // 
            // splitPreview
            // 
            splitPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            splitPreview.IsSplitterFixed = true;
            splitPreview.Location = new System.Drawing.Point(3, 16);
            splitPreview.Name = "splitPreview";
            splitPreview.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitPreview.Panel1
            // 
            splitPreview.Panel1.Controls.Add(btn72);
            splitPreview.Panel1.Controls.Add(btn128);
            splitPreview.Panel1.Controls.Add(btn32);
            splitPreview.Panel1.Controls.Add(listView1);
            splitPreview.Panel1.Controls.Add(lblSwatchSize);
            // 
            // splitPreview.Panel2
            // 
            splitPreview.Panel2.Controls.Add(picFolder);
            splitPreview.Size = new System.Drawing.Size(628, 567);
            splitPreview.SplitterDistance = 343;
            splitPreview.TabIndex = 21;
            // 
            // btn72
            // 
            btn72.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btn72.Appearance = System.Windows.Forms.Appearance.Button;
            btn72.Image = Properties.Resources.previewmedium;
            btn72.Location = new System.Drawing.Point(571, 310);
            btn72.Name = "btn72";
            btn72.Size = new System.Drawing.Size(24, 24);
            btn72.TabIndex = 1003;
            btn72.UseVisualStyleBackColor = true;
            btn72.CheckedChanged += btn72_CheckedChanged;
            // 
            // btn128
            // 
            btn128.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btn128.Appearance = System.Windows.Forms.Appearance.Button;
            btn128.Image = Properties.Resources.previewlarge;
            btn128.Location = new System.Drawing.Point(600, 310);
            btn128.Name = "btn128";
            btn128.Size = new System.Drawing.Size(24, 24);
            btn128.TabIndex = 1004;
            btn128.UseVisualStyleBackColor = true;
            btn128.CheckedChanged += btn128_CheckedChanged;
            // 
            // btn32
            // 
            btn32.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btn32.Appearance = System.Windows.Forms.Appearance.Button;
            btn32.Image = Properties.Resources.previewsmall;
            btn32.Location = new System.Drawing.Point(541, 310);
            btn32.Name = "btn32";
            btn32.Size = new System.Drawing.Size(24, 24);
            btn32.TabIndex = 1002;
            btn32.UseVisualStyleBackColor = true;
            btn32.CheckedChanged += btn32_CheckedChanged;
            // 
            // listView1
            // 
            listView1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            listView1.CheckBoxes = true;
            listView1.HideSelection = false;
            listView1.Location = new System.Drawing.Point(3, 3);
            listView1.Name = "listView1";
            listView1.Size = new System.Drawing.Size(622, 301);
            listView1.TabIndex = 2005;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.ItemChecked += listView1_ItemChecked;
            // 
            // lblSwatchSize
            // 
            lblSwatchSize.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            lblSwatchSize.AutoSize = true;
            lblSwatchSize.Location = new System.Drawing.Point(4, 310);
            lblSwatchSize.Name = "lblSwatchSize";
            lblSwatchSize.Size = new System.Drawing.Size(77, 13);
            lblSwatchSize.TabIndex = 19;
            lblSwatchSize.Tag = "Thumbnail size";
            lblSwatchSize.Text = "Thumbnail size";
            lblSwatchSize.Visible = false;
            // 
            // picFolder
            // 
            picFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            picFolder.Location = new System.Drawing.Point(0, 0);
            picFolder.Name = "picFolder";
            picFolder.Size = new System.Drawing.Size(628, 220);
            picFolder.TabIndex = 20;
            picFolder.TabStop = false;
            // 
            // txtPath
            // 
            txtPath.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            txtPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            txtPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            txtPath.DisplayMember = "Text";
            txtPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            txtPath.FormattingEnabled = true;
            txtPath.ItemHeight = 13;
            txtPath.Location = new System.Drawing.Point(146, 6);
            txtPath.Name = "txtPath";
            txtPath.Size = new System.Drawing.Size(803, 21);
            txtPath.TabIndex = 2001;
            txtPath.SelectedIndexChanged += txtPath_SelectedIndexChanged;
            txtPath.TextUpdate += txtPath_TextUpdate;
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            splitContainer1.Location = new System.Drawing.Point(14, 32);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(treeViewToolbar1);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(tableLayoutPanel1);
            splitContainer1.Size = new System.Drawing.Size(972, 665);
            splitContainer1.SplitterDistance = 328;
            splitContainer1.TabIndex = 22;
            // 
            // treeViewToolbar1
            // 
            treeViewToolbar1.Dock = System.Windows.Forms.DockStyle.Fill;
            treeViewToolbar1.Mitero_ExpandOnClick = false;
            treeViewToolbar1.Mitero_ShowCheckBox = true;
            treeViewToolbar1.Mitero_ShowCheckButtons = true;
            treeViewToolbar1.Mitero_ShowCheckSelectedButton = false;
            treeViewToolbar1.Mitero_ShowExpandSelected = true;
            treeViewToolbar1.Mitero_ShowFilterButton = false;
            treeViewToolbar1.Mitero_ShowFilterTextBox = true;
            treeViewToolbar1.Location = new System.Drawing.Point(0, 0);
            treeViewToolbar1.Margin = new System.Windows.Forms.Padding(4);
            treeViewToolbar1.Name = "treeViewToolbar1";
            treeViewToolbar1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            treeViewToolbar1.Size = new System.Drawing.Size(328, 665);
            treeViewToolbar1.TabIndex = 2002;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel1.Controls.Add(grpPreview, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 73F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            tableLayoutPanel1.Size = new System.Drawing.Size(640, 665);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(rbOverwriteParameters);
            groupBox1.Controls.Add(rbOverwriteGraphics);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(2, 2);
            groupBox1.Margin = new System.Windows.Forms.Padding(2);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(2);
            groupBox1.Size = new System.Drawing.Size(636, 69);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Tag = "Settings";
            groupBox1.Text = "Settings";
            // 
            // chkShowBackupFiles
            // 
            chkShowBackupFiles.AutoSize = true;
            chkShowBackupFiles.Location = new System.Drawing.Point(675, 707);
            chkShowBackupFiles.Name = "chkShowBackupFiles";
            chkShowBackupFiles.Size = new System.Drawing.Size(117, 17);
            chkShowBackupFiles.TabIndex = 2002;
            chkShowBackupFiles.Tag = "Show Backup Files";
            chkShowBackupFiles.Text = "Show Backup Files";
            chkShowBackupFiles.UseVisualStyleBackColor = true;
            chkShowBackupFiles.CheckedChanged += chkBackup_CheckedChanged;
            // 
            // ImportForm
            // 
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(996, 730);
            Controls.Add(chkShowBackupFiles);
            Controls.Add(splitContainer1);
            Controls.Add(txtPath);
            Controls.Add(progressBar);
            Controls.Add(label1);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(btnBrowse);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ImportForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Tag = "Import Families";
            Text = "Import Families";
            FormClosed += ImportForm_FormClosed;
            grpPreview.ResumeLayout(false);
            splitPreview.Panel1.ResumeLayout(false);
            splitPreview.Panel1.PerformLayout();
            splitPreview.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitPreview).EndInit();
            splitPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picFolder).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
    }

    #endregion

    /// <summary>
    /// Container that owns imageList1 and is disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer? components;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = null!;
    private System.Windows.Forms.Button btnBrowse = null!;
    private System.Windows.Forms.Button btnOK = null!;
    private System.Windows.Forms.Button btnCancel = null!;
    private System.Windows.Forms.ImageList imageList1 = null!;
    private System.Windows.Forms.Label label1 = null!;
    private System.Windows.Forms.ProgressBar progressBar = null!;
    private System.Windows.Forms.RadioButton rbOverwriteGraphics = null!;
    private System.Windows.Forms.RadioButton rbOverwriteParameters = null!;
    private System.Windows.Forms.GroupBox grpPreview = null!;
    /// <summary>
    /// Checkbox list of the family thumbnails, kept in step with the tree's checkboxes.
    /// </summary>
    private System.Windows.Forms.ListView listView1 = null!;
    /// <summary>
    /// Editable combo box of known folders; typing or choosing an existing folder rebuilds the
    /// tree.
    /// </summary>
    private System.Windows.Forms.ComboBox txtPath = null!;
    private System.Windows.Forms.Label lblSwatchSize = null!;
    /// <summary>
    /// Hosts the RadTreeView and its filter text box used throughout the form.
    /// </summary>
    private TreeViewToolbar2 treeViewToolbar1 = null!;
    private SplitContainer splitContainer1 = null!;
    private TableLayoutPanel tableLayoutPanel1 = null!;
    private PictureBox picFolder = null!;
    private SplitContainer splitPreview = null!;
    private RadioButton btn32 = null!;
    private RadioButton btn72 = null!;
    private RadioButton btn128 = null!;
    private CheckBox chkShowBackupFiles = null!;
    private GroupBox groupBox1 = null!;
}
