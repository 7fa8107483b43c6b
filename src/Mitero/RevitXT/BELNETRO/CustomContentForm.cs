/*
 * Shows a radial menu of Revit family files found under a folder and returns the path of the one
 * the user picks. The constructor builds the whole menu: each subfolder of the root becomes a
 * top-level item, and ProcessFolders recursively adds that folder's .rfa files and its own
 * subfolders beneath it. Folder items start disabled and are enabled once expanded. File items
 * keep their full path in Tag, and clicking one sets FamilyPath and DialogResult OK. Closing the
 * menu, including through Escape, closes the form, and every image loaded along the way stays in
 * _images until Dispose releases it.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Layout;
using DevComponents.DotNetBar.Rendering;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Linq;
using System.IO;
using System.Drawing;
using DevComponents.Snippets;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.BELNETRO.Properties;
using Autodesk.Revit.DB.Events;

namespace Mitero.RevitXT.BELNETRO
{
    public class CustomContentForm : DevComponents.DotNetBar.OfficeForm
    {
        Autodesk.Revit.UI.UIApplication _uiapp;
        Autodesk.Revit.DB.Document _doc;
        DevComponents.DotNetBar.RadialMenu _menu;
        /// <summary>
        /// Root folder scanned by CreateRadialMenu. Only its subfolders become top-level items, so
        /// .rfa files lying directly in it are not listed.
        /// </summary>
        string _path;

        /// <summary>
        /// Full path of the chosen .rfa, set only by item_Click. It stays null when the menu closes
        /// without a choice.
        /// </summary>
        public string FamilyPath { get; set; }

        string _clicks;

        /// <summary>
        /// Every image created by GetImage, including previews later replaced in ProcessFolders, so
        /// that Dispose can release all of them.
        /// </summary>
        System.Collections.Generic.List<System.Drawing.Image> _images = new System.Collections.Generic.List<System.Drawing.Image>();

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient1;
        private DevComponents.DotNetBar.StyleManager styleManager1;

        /// <summary>
        /// The menu is built last because CreateRadialMenu reads _path. ActiveUIDocument must not
        /// be null, since its Document is read right away.
        /// </summary>
        public CustomContentForm(Autodesk.Revit.UI.UIApplication uiapp, string path)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            _uiapp = uiapp;
            _doc = _uiapp.ActiveUIDocument.Document;
            _path = path;
            CreateRadialMenu();
        }

        private void CustomContentForm_Load(object sender, EventArgs e)
        {
            // Opens the menu as soon as the form has loaded and marks the change as coming from
            // code.
            _menu.SetIsOpen(true, DevComponents.DotNetBar.eEventSource.Code);
        }

        public void CloseForm()
        {
            Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        public void CreateRadialMenu()
        {
            // create a radial menu
            _menu = new DevComponents.DotNetBar.RadialMenu();
            // The position comes from the form's bounds at construction time, before any caller
            // moves the form.
            _menu.Location = new System.Drawing.Point(this.Left + this.Width / 2, this.Top + this.Height / 2);
            _menu.Diameter = UiExtensions.ScaleForm(350);
            _menu.CenterButtonDiameter = UiExtensions.ScaleForm(32);
            _menu.SubMenuEdgeWidth = UiExtensions.ScaleForm(32);


            // create a menu item
            var item = CreateItem("Cancel", "\xF05C", null, null, false, string.Empty);
            _menu.Items.Add(item);

            // CustomContent path
            if (new DirectoryInfo(_path) is DirectoryInfo di)
            {
                if (di.Exists)
                {
                    foreach (var d in di.GetDirectories())
                    {
                        // A folder's icon is the folder.png inside it. Without one, GetImage
                        // returns null and CreateItem shows the symbol instead.
                        var menu = CreateItem(d.Name, "\xf059", null, GetImage(d.FullName.EnsureEndsWithBackslash().ConcatWith("folder.png")), true, string.Empty);

                        // Iterate through folders
                        ProcessFolders(d, ref menu);

                        _menu.Items.Add(menu);
                    }
                }
            }

            this.Controls.Add(_menu);

            // However the menu closes, including Escape through _menu_KeyDown, _menu_MenuClosed
            // runs and closes the form.
            _menu.MenuClosed += _menu_MenuClosed;

            _menu.KeyDown += _menu_KeyDown;
        }

        /// <summary>
        /// Fills item.SubItems with the non-backup .rfa files of di first, then adds one item per
        /// subfolder and recurses into each, so files come before folders at every level. A
        /// subfolder with neither files nor subfolders still appears, as an empty item.
        /// </summary>
        private void ProcessFolders(DirectoryInfo di, ref DevComponents.DotNetBar.BaseItem item)
        {
            // Process Files
            var files = di.GetFiles("*.rfa");

            if (files.Count() > 0)
            {
                foreach (var f in files)
                {
                    if (!Mitero.RevitXT.Library.File.IsBackupFile(f.FullName))
                    {
                        // Check for a preview file image
                        System.Drawing.Image img = null;
                        // The preview is a same-named .jpg, replaced by a same-named .png when one
                        // exists. For Door.rfa with both Door.jpg and Door.png, the .jpg image is
                        // disposed and Door.png is shown.
                        string imgFile = System.IO.Path.ChangeExtension(f.FullName, ".jpg");

                        if (System.IO.File.Exists(imgFile))
                        {
                            img = GetImage(imgFile);
                        }

                        imgFile = System.IO.Path.ChangeExtension(f.FullName, ".png");

                        if (System.IO.File.Exists(imgFile))
                        {
                            img?.Dispose();
                            img = GetImage(imgFile);
                        }

                        // The Tag holds the folder path with a trailing backslash plus the file
                        // name, which item_Click later returns as FamilyPath.
                        item.SubItems.Add(CreateItem(f.Name, "\xf059", di.FullName.EnsureEndsWithBackslash().ConcatWith(f.Name), img, false, ".rfa"));
                    }
                }
            }

            // Process directories
            var directories = di.GetDirectories();

            if (directories.Count() > 0)
            {
                // Crate a sub menu and add them where they belong
                foreach (var d in directories)
                {
                    // SubItems.Add returns the new item's index, which is used to fetch that item
                    // back for the recursive call.
                    var index = item.SubItems.Add(CreateItem(d.Name, "\xf059", null, GetImage(d.FullName.EnsureEndsWithBackslash().ConcatWith("folder.png")), true, string.Empty));
                    
                    // Check if container found
                    if (index >= 0)
                    {
                        var superItem = item.SubItems[index];

                        ProcessFolders(d, ref superItem);
                    }
                }
            }
        }

        private void _menu_ItemClick(object sender, System.EventArgs e)
        {
            _clicks = _clicks.ConcatWith(sender.ToString() + "\n");
        }

        private void _menu_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _menu.SetIsOpen(false, DevComponents.DotNetBar.eEventSource.Code);
            }
        }

        private void _menu_MenuClosed(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds one menu item whose text is shortened according to Settings.ShortenFileName (8 by
        /// default) with fileType appended; the tooltip keeps the full text. An image, when given,
        /// is shown instead of the symbol. Folder items are disabled and wired to
        /// item_ExpandChange. All other items are wired to item_Click, with tool as their Tag.
        /// </summary>
        private DevComponents.DotNetBar.BaseItem CreateItem(string text, string symbol, string tool, System.Drawing.Image image, bool isDirectory, string fileType)
        {
            var item = new DevComponents.DotNetBar.RadialMenuItem();
            item.Text = text.Shorten(Properties.Settings.Default.ShortenFileName).ConcatWith(fileType);
            item.Tooltip = text;
            if (image != null)
            {
                item.Image = image;
            } else
            {
                item.Symbol = symbol;
            }
            item.Tag = tool;

            if (isDirectory)
            {
                item.Enabled = false;
                item.ExpandChange += item_ExpandChange;
            }
            else
            {
                item.Click += item_Click;
            }

            return item;
        }

        private void item_ExpandChange(object sender, EventArgs e)
        {
            if (sender is DevComponents.DotNetBar.RadialMenuItem r)
            {
                r.Enabled = true;
            }
        }

        private void item_Click(object sender, EventArgs e)
        {
            if (sender is DevComponents.DotNetBar.RadialMenuItem r)
            {
                // Only a non-empty path in Tag counts as a choice. Setting DialogResult then
                // closes a form shown with ShowDialog.
                if (r.Tag != null && r.Tag.ToString().Length > 0)
                {
                    this.FamilyPath = r.Tag.ToString();
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    return;
                }
            }
        }

        /// <summary>
        /// Copies the loaded file into a new Bitmap and disposes the source at once, so
        /// Image.FromFile does not keep the file open. Returns null when the file does not exist.
        /// </summary>
        private System.Drawing.Image GetImage(string fileName)
        {
            if(System.IO.File.Exists(fileName))
            {
                System.Drawing.Image img;
                using (var src = System.Drawing.Image.FromFile(fileName)) img = new System.Drawing.Bitmap(src);
                _images.Add(img);
                return img;
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var i in _images) i.Dispose();
                _images.Clear();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.styleManagerAmbient1 = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.SuspendLayout();
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2013;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(43, 87, 154));
            // 
            // CustomContentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(10, 10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(2, 2);
            this.Name = "CustomContentForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "Custom Content";
            this.Text = "Custom Content";
            this.Load += new System.EventHandler(this.CustomContentForm_Load);
            this.ResumeLayout(false);
        }
    }
}
