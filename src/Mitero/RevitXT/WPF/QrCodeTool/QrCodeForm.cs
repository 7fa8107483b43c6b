/*
 * Modal dialog for the QR code tool, which the command shows over Revit with its QrCodeController
 * set. OK calls the controller's Execute and leaves the form open, since btnOK sets no
 * DialogResult; Cancel closes it.
 */
using Mitero.Library;
using Mitero.RevitXT.WPF.QrCodeTool.Controllers;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.WPF.QrCodeTool
{
    [SuppressMessage("ReSharper", "LocalizableElement")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedMember.Local")]
    internal class QrCodeForm : Form
    {

        private IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private GroupBox groupBox1;

        public QrCodeController Controller { get; set; }
        /// <summary>
        /// Display scaling is fixed before InitializeComponent and DPI scaling is applied after it.
        /// The title is translated from Tag last, because Tag is only set to "QR Code" inside
        /// InitializeComponent.
        /// </summary>
        public QrCodeForm()
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            Text = Locale._T(Tag.ToString());
        }


        #region [Event]


        private void Form_Load(object sender, EventArgs e)
        {
        }

        //Button

        private void btnOK_Click(object sender, EventArgs e)
        {
            Controller.Execute();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        #endregion

        #region [Designer Code]

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnCancel = new Button();
            btnOK = new Button();
            groupBox1 = new GroupBox();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(117, 127);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 101;
            btnCancel.Tag = "Delete";
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(36, 127);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 100;
            btnOK.Tag = "Draw";
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(180, 109);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "groupBox1";
            // 
            // QrCodeForm
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(204, 162);
            Controls.Add(groupBox1);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(200, 200);
            Name = "NewForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Tag = "QR Code";
            Text = "QR Code";
            Load += Form_Load;
            ResumeLayout(false);
        }
        #endregion [Designer Code]
    }
}
