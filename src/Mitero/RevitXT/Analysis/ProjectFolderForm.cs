/*
 * Shows a borderless form whose only content is a radial menu with Cancel, Local and Central
 * entries; Local and Central carry the two paths given to the constructor. The menu is built in
 * the constructor and opened from the Load handler. Clicking an entry with a non-empty Tag copies
 * that path to FilePath and sets DialogResult to OK. Closing the menu closes the form, so a caller
 * should read FilePath only after an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DevComponents.DotNetBar;
using Mitero.Library;
using Mitero.Library.Extensions;
using static Mitero.RevitXT.Library.BelnetroExtensions;

namespace Mitero.RevitXT.Analysis
{
    public class ProjectFolderForm : OfficeForm
        {
            private UIApplication _uiapp;
            private Document _doc;

            private RadialMenu _menu;
            private string _path1;
            private string _path2;
            private string _clicks;

            private IContainer components;
            private StyleManagerAmbient styleManagerAmbient1;
            private StyleManager styleManager1;

            public string FilePath { get; set; }

            public ProjectFolderForm(UIApplication uiapp, string path1, string path2)
            {
                WindowHandle.FixDisplayScaling(this);
                InitializeComponent();
                WindowHandle.ScaleByDpi(this);
                _uiapp = uiapp;
                _doc = _uiapp.ActiveUIDocument.Document;
                _path1 = path1;
                _path2 = path2;
                CreateRadialMenu();
            }

            private void CustomContentForm_Load(object sender, EventArgs e)
            {
                // Opens the menu once the form loads; the form itself is only a 10 by 10
                // borderless window.
                _menu.SetIsOpen(true, eEventSource.Code);
            }

            private void btnOK_Click(object sender, EventArgs e)
            {
                Close();
            }

            public void CreateRadialMenu()
            {
                _menu = new RadialMenu
                {
                    Location = new System.Drawing.Point(Left + Width / 2, Top + Height / 2),
                    Diameter = 200,
                    CenterButtonDiameter = 32,
                    SubMenuEdgeWidth = 20
                };

                // The Cancel entry has a null Tag, so item_Click sets neither FilePath nor
                // DialogResult for it.
                _menu.Items.Add(CreateItem("Cancel", "\uF05C", null, null,false,string.Empty ));
                _menu.Items.Add(CreateItem("Local", 
                    "\uF059", _path1, ResourceMgr.ProjectFolderLocalImage(),false, string.Empty));
                _menu.Items.Add(CreateItem("Central", 
                    "\uF059", _path2, ResourceMgr.ProjectFolderCentralImage(), false, string.Empty));

                Controls.Add(_menu);

                // MenuClosed closes the whole form, so closing the menu ends the dialog.
                _menu.MenuClosed += _menu_MenuClosed;
                _menu.KeyDown += _menu_KeyDown;
            }

            private void _menu_ItemClick(object sender, EventArgs e)
            {
                _clicks = _clicks.ConcatWith(sender.ToString() + "\n");
            }

            private void _menu_KeyDown(object sender, KeyEventArgs e)
            {
                // Only Escape is handled here; it closes the menu from code, just as the Load
                // handler opened it from code.
                if (e.KeyCode == Keys.Escape)
                    _menu.SetIsOpen(false, eEventSource.Code);
            }

            private void _menu_MenuClosed(object sender, EventArgs e)
            {
                Close();
            }

            /// <summary>
            /// The label is the text passed through Shorten(8) with fileType appended, while the
            /// tooltip keeps the full text; an image is used when one is given, otherwise the
            /// symbol glyph, and Tag carries the path that item_Click returns. All three entries
            /// here pass isDirectory as false, so each gets a Click handler instead of starting
            /// disabled until ExpandChange.
            /// </summary>
            private BaseItem CreateItem(string text, string symbol, string tool, Image image, bool isDirectory, string fileType)
            {
                var item = new RadialMenuItem
                {
                    Text = text.Shorten(8).ConcatWith(fileType),
                    Tooltip = text
                };

                if (image != null)
                    item.Image = image;
                else
                    item.Symbol = symbol;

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
                var item = sender as RadialMenuItem;

                if (item != null)
                    item.Enabled = true;
            }

            private void item_Click(object sender, EventArgs e)
            {
                var item = sender as RadialMenuItem;

                // A null or empty Tag, as for Cancel or an empty path, leaves FilePath and
                // DialogResult untouched.
                if (item != null && item.Tag != null && item.Tag.ToString().Length > 0)
                {
                    FilePath = item.Tag.ToString();
                    // Setting DialogResult on a form shown modally closes it, so the OK result and
                    // FilePath are set together.
                    DialogResult = DialogResult.OK;
                }
            }

            private Image GetImage(string fileName)
            {
                if (File.Exists(fileName))
                    return Image.FromFile(fileName);

                return null;
            }

            protected override void Dispose(bool disposing)
            {
                // Here components holds the two style managers, so disposing it releases them
                // along with the form.
                if (disposing && components != null)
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
                this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
                this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154))))));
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
                this.Tag = "Project Folder";
                this.Text = "Project Folder";
                this.Load += new System.EventHandler(this.CustomContentForm_Load);
                this.ResumeLayout(false);
            }

        }
    }
