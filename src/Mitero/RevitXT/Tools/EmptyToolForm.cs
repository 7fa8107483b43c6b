/*
 * A template dialog with only OK and Cancel. Construction fixes display scaling, builds the
 * controls, scales them by DPI and localizes them. OK runs the controller that the caller assigned
 * and then sets DialogResult, which closes the modal dialog.
 */
using Mitero.Library;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#nullable disable
namespace Mitero.RevitXT.Tools;

// The EmptyTool template's dialog: OK runs the controller, as PinSheetsForm does.
internal class EmptyToolForm : Form
{
  private IContainer components;
  private Button btnCancel;
  private Button btnOK;

  public EmptyToolController Controller { get; set; }

  public EmptyToolForm()
  {
    WindowHandle.FixDisplayScaling((Form) this);
    this.InitializeComponent();
    WindowHandle.ScaleByDpi(this);
    ControlLocalizator.Localize(this);
    // Tag is set to "Empty Tool" in InitializeComponent, so this line must run after that call.
    this.Text = Locale._T(this.Tag.ToString());
  }

  private void btnOK_Click(object sender, EventArgs e)
  {
    // Controller must be set before OK is pressed. If Execute throws, DialogResult is never set
    // and the dialog stays open.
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
    this.SuspendLayout();
    this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.btnCancel.DialogResult = DialogResult.Cancel;
    this.btnCancel.Location = new Point(185, 67);
    this.btnCancel.Name = "btnCancel";
    this.btnCancel.Size = new Size(75, 23);
    this.btnCancel.TabIndex = 101;
    this.btnCancel.Tag = "Cancel";
    this.btnCancel.Text = "Cancel";
    this.btnCancel.UseVisualStyleBackColor = true;
    this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
    this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.btnOK.Location = new Point(102, 67);
    this.btnOK.Name = "btnOK";
    this.btnOK.Size = new Size(75, 23);
    this.btnOK.TabIndex = 100;
    this.btnOK.Tag = "OK";
    this.btnOK.Text = "OK";
    this.btnOK.UseVisualStyleBackColor = true;
    this.btnOK.Click += new EventHandler(this.btnOK_Click);
    this.AcceptButton = (IButtonControl) this.btnOK;
    this.CancelButton = (IButtonControl) this.btnCancel;
    this.ClientSize = new Size(273, 104);
    this.Controls.Add(this.btnOK);
    this.Controls.Add(this.btnCancel);
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = nameof (EmptyToolForm);
    this.ShowIcon = false;
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Tag = "Empty Tool";
    this.Text = "Empty Tool";
    this.ResumeLayout(false);
  }
}
