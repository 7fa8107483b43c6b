/*
 * Modal dialog offering two choices, pin all or unpin all. OK copies the choice into the
 * controller and runs it; Cancel closes the form without touching the document.
 */
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.PinSheetsTool.Controllers;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#nullable disable
namespace Mitero.RevitXT.PinSheetsTool;

internal class PinSheetsForm : Form
{
  private IContainer components;
  private Button btnCancel;
  private Button btnOK;
  private GroupBox groupBox1;
  private RadioButton radioButton2;
  private RadioButton rbtPinAll;

  public PinSheetsController Controller { get; set; }

  /// <summary>
  /// InitializeComponent must run before the title line, because it assigns the Tag used as the
  /// localization key. The display-scaling calls sit around it.
  /// </summary>
  public PinSheetsForm()
  {
    WindowHandle.FixDisplayScaling((Form) this);
    this.InitializeComponent();
    WindowHandle.ScaleByDpi(this);
    ControlLocalizator.Localize(this);
    this.Text = Locale._T(this.Tag.ToString());
  }

  private void Form_Load(object sender, EventArgs e)
  {
  }

  /// <summary>
  /// Only rbtPinAll is read; when it is unchecked, the unpin option was chosen. It starts checked,
  /// so pressing OK alone pins. Setting DialogResult closes the modal form.
  /// </summary>
  private void btnOK_Click(object sender, EventArgs e)
  {
    this.Controller.IsPinned = this.rbtPinAll.Checked;
    this.Controller.Execute();
    this.DialogResult = DialogResult.OK;
  }

  private void btnCancel_Click(object sender, EventArgs e) => this.Close();

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.btnCancel = new Button();
    this.btnOK = new Button();
    this.groupBox1 = new GroupBox();
    this.radioButton2 = new RadioButton();
    this.rbtPinAll = new RadioButton();
    this.groupBox1.SuspendLayout();
    this.SuspendLayout();
    this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.btnCancel.DialogResult = DialogResult.Cancel;
    this.btnCancel.Location = new Point(185, 147);
    this.btnCancel.Margin = new Padding(4, 5, 4, 5);
    this.btnCancel.Name = "btnCancel";
    this.btnCancel.Size = new Size(75, 23);
    this.btnCancel.TabIndex = 101;
    this.btnCancel.Tag = "Cancel";
    this.btnCancel.Text = "Cancel";
    this.btnCancel.UseVisualStyleBackColor = true;
    this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
    this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.btnOK.Location = new Point(102, 147);
    this.btnOK.Margin = new Padding(4, 5, 4, 5);
    this.btnOK.Name = "btnOK";
    this.btnOK.Size = new Size(75, 23);
    this.btnOK.TabIndex = 100;
    this.btnOK.Tag = "OK";
    this.btnOK.Text = "OK";
    this.btnOK.UseVisualStyleBackColor = true;
    this.btnOK.Click += new EventHandler(this.btnOK_Click);
    this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.groupBox1.Controls.Add(this.radioButton2);
    this.groupBox1.Controls.Add(this.rbtPinAll);
    this.groupBox1.Location = new Point(13, 14);
    this.groupBox1.Margin = new Padding(4, 5, 4, 5);
    this.groupBox1.Name = "groupBox1";
    this.groupBox1.Padding = new Padding(4, 5, 4, 5);
    this.groupBox1.Size = new Size(247, 123);
    this.groupBox1.TabIndex = 2;
    this.groupBox1.TabStop = false;
    this.groupBox1.Text = "Viewports";
    this.radioButton2.AutoSize = true;
    this.radioButton2.Location = new Point(60, 73);
    this.radioButton2.Name = "radioButton2";
    this.radioButton2.Size = new Size(72, 19);
    this.radioButton2.TabIndex = 1;
    this.radioButton2.Text = "Unpin all";
    this.radioButton2.UseVisualStyleBackColor = true;
    this.rbtPinAll.AutoSize = true;
    this.rbtPinAll.Checked = true;
    this.rbtPinAll.Location = new Point(60, 43);
    this.rbtPinAll.Name = "rbtPinAll";
    this.rbtPinAll.Size = new Size(57, 19);
    this.rbtPinAll.TabIndex = 0;
    this.rbtPinAll.TabStop = true;
    this.rbtPinAll.Text = "Pin all";
    this.rbtPinAll.UseVisualStyleBackColor = true;
    this.AcceptButton = (IButtonControl) this.btnOK;
    this.CancelButton = (IButtonControl) this.btnCancel;
    this.ClientSize = new Size(273, 184);
    this.Controls.Add(this.groupBox1);
    this.Controls.Add(this.btnOK);
    this.Controls.Add(this.btnCancel);
    this.Margin = new Padding(4, 5, 4, 5);
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = nameof (PinSheetsForm);
    this.ShowIcon = false;
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Tag = "Pin Sheets";
    this.Text = "Pin Sheets";
    this.Load += new EventHandler(this.Form_Load);
    this.groupBox1.ResumeLayout(false);
    this.groupBox1.PerformLayout();
    this.ResumeLayout(false);
  }
}
