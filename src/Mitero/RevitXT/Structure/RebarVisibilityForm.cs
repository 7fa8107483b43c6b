/*
 * Provides a fixed-size dialog with an empty group box and OK and Cancel buttons. The constructor
 * prepares display scaling, builds the controls, scales them by DPI, localizes them and sets the
 * title. OK closes the dialog with DialogResult.OK, and Cancel closes it through CancelButton.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.RevitXT.Structure.Controllers;

namespace Mitero.RevitXT.Structure;

internal class RebarVisibilityForm : Form
{
    private IContainer components;
    private Button btnCancel;
    private Button btnOK;
    private GroupBox groupBox1;

    // Summary:
    //     Constructor of the form.
    public RebarVisibilityForm()
    {
        WindowHandle.FixDisplayScaling(this);

        this.InitializeComponent();

        WindowHandle.ScaleByDpi(this);

        ControlLocalizator.Localize(this);

        // Tag is first set to "Rebar Visibility" inside InitializeComponent, so this line must run
        // after it; before that call, Tag is null and ToString would throw.
        this.Text = Locale._T(this.Tag.ToString());
    }

    //
    // Summary:
    //     Main controller object to interface data between the form and Revit Document. 
    public RebarVisibilityController Controller { get; set; }

    private void Form_Load(object sender, EventArgs e)
    {
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null)) this.components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.btnCancel = new Button();
        this.btnOK     = new Button();
        this.groupBox1 = new GroupBox();
        this.SuspendLayout();
        //
        // btnCancel
        //
        this.btnCancel.Anchor       = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Location     = new System.Drawing.Point(305, 338);
        this.btnCancel.Name         = "btnCancel";
        this.btnCancel.Size         = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex     = 101;
        this.btnCancel.Tag          = "Cancel";
        this.btnCancel.Text         = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        //
        // btnOK
        //
        this.btnOK.Anchor       = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnOK.DialogResult = DialogResult.OK;
        this.btnOK.Location     = new System.Drawing.Point(224, 338);
        this.btnOK.Name         = "btnOK";
        this.btnOK.Size         = new System.Drawing.Size(75, 23);
        this.btnOK.TabIndex     = 100;
        this.btnOK.Tag          = "OK";
        this.btnOK.Text         = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += this.btnOK_Click;
        //
        // groupBox1
        //
        this.groupBox1.Anchor   = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.groupBox1.Location = new System.Drawing.Point(12, 12);
        this.groupBox1.Name     = "groupBox1";
        this.groupBox1.Size     = new System.Drawing.Size(368, 320);
        this.groupBox1.TabIndex = 2;
        this.groupBox1.TabStop  = false;
        this.groupBox1.Text     = "groupBox1";
        //
        // RebarVisibilityForm
        //
        this.AcceptButton       = this.btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.CancelButton       = this.btnCancel;
        this.ClientSize         = new System.Drawing.Size(392, 373);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.MaximizeBox   = false;
        this.MinimizeBox   = false;
        this.MinimumSize   = new System.Drawing.Size(400, 400);
        this.Name          = "RebarVisibilityForm";
        this.ShowIcon      = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Tag           = "Rebar Visibility";
        this.Text          = "Rebar Visibility";
        this.Load += this.Form_Load;
        this.ResumeLayout(false);
    }
}
