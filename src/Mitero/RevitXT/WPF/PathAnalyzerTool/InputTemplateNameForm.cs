/*
 * Small modal dialog that asks for a template name. The static Show overloads all go through
 * ShowDialog, which creates the form, shows it, reads the text box and disposes the form, so
 * callers get the DialogResult and the typed name in one call.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Mitero.Library;
using System.Diagnostics.CodeAnalysis;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool
{
    /// <summary>
    /// Form for rename template
    /// </summary>
    internal class InputTemplateNameForm : Form
    {
        public InputTemplateNameForm(string caption)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            // The caption is applied after InitializeComponent so it replaces the designer title;
            // a null or empty caption keeps "Add new template".
            if (string.IsNullOrEmpty(caption) == false)
            {
                Text = caption;
            }
        }

        private void BtnTemplateCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Setting DialogResult closes the modal form and makes ShowDialog return OK.
        /// </summary>
        private void BtnTemplateSave_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void InputTemplateNameForm_Load(object sender, EventArgs e)
        {
            // Focus goes to the name box so the user can type at once, and Enter triggers Save
            // through AcceptButton.
            ActiveControl = txbTemplateName;
        }
        
        public static DialogResult Show(out string templateName)
        {
            return ShowDialog(null, "", out templateName);
        }

        public static DialogResult Show(IWin32Window owner, out string templateName)
        {
            return ShowDialog(owner, "", out templateName);
        }

        public static DialogResult Show(string caption, out string templateName)
        {
            return ShowDialog(null, caption, out templateName);
        }

        public static DialogResult Show(IWin32Window owner, string caption, out string templateName)
        {
            return ShowDialog(owner, caption, out templateName);
        }

        [SuppressMessage("ReSharper", "LocalizableElement")]
        private static DialogResult ShowDialog(IWin32Window owner, string caption, out string templateName)
        {
            using (InputTemplateNameForm form = new InputTemplateNameForm(caption))
            {
                var result = form.ShowDialog(owner);
                // The text is read before the using block disposes the form, and templateName is
                // filled even when the user cancels, so callers must check the result.
                templateName = form.txbTemplateName.Text;
                return result;
            }
        }
        #region [Designer Code]
        private IContainer components;
        private GroupBox grbTemplateBody;
        private Button btnTemplateSave;
        private Button btnTemplateCancel;
        private Label lblTemplateName;
        private TextBox txbTemplateName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        [SuppressMessage("ReSharper", "ConvertContextualDocCommentToRegularComment")]
        private void InitializeComponent()
        {
            grbTemplateBody = new GroupBox();
            txbTemplateName = new TextBox();
            lblTemplateName = new Label();
            btnTemplateSave = new Button();
            btnTemplateCancel = new Button();
            grbTemplateBody.SuspendLayout();
            SuspendLayout();
            // 
            // grbTemplateBody
            // 
            grbTemplateBody.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grbTemplateBody.Controls.Add(txbTemplateName);
            grbTemplateBody.Controls.Add(lblTemplateName);
            grbTemplateBody.Location = new System.Drawing.Point(12, 12);
            grbTemplateBody.Name = "grbTemplateBody";
            grbTemplateBody.Size = new System.Drawing.Size(316, 60);
            grbTemplateBody.TabIndex = 0;
            grbTemplateBody.TabStop = false;
            // 
            // txbTemplateName
            // 
            txbTemplateName.Location = new System.Drawing.Point(113, 19);
            txbTemplateName.Name = "txbTemplateName";
            txbTemplateName.Size = new System.Drawing.Size(197, 20);
            txbTemplateName.TabIndex = 1;
            // 
            // lblTemplateName
            // 
            lblTemplateName.AutoSize = true;
            lblTemplateName.Location = new System.Drawing.Point(6, 22);
            lblTemplateName.Name = "lblTemplateName";
            lblTemplateName.Size = new System.Drawing.Size(101, 13);
            lblTemplateName.TabIndex = 0;
            lblTemplateName.Text = "New template name";
            // 
            // btnTemplateSave
            // 
            btnTemplateSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnTemplateSave.Location = new System.Drawing.Point(172, 78);
            btnTemplateSave.Name = "btnTemplateSave";
            btnTemplateSave.Size = new System.Drawing.Size(75, 23);
            btnTemplateSave.TabIndex = 2;
            btnTemplateSave.Text = "Save";
            btnTemplateSave.UseVisualStyleBackColor = true;
            btnTemplateSave.Click += BtnTemplateSave_Click;
            // 
            // btnTemplateCancel
            // 
            btnTemplateCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnTemplateCancel.DialogResult = DialogResult.Cancel;
            btnTemplateCancel.Location = new System.Drawing.Point(253, 78);
            btnTemplateCancel.Name = "btnTemplateCancel";
            btnTemplateCancel.Size = new System.Drawing.Size(75, 23);
            btnTemplateCancel.TabIndex = 3;
            btnTemplateCancel.Text = "Cancel";
            btnTemplateCancel.UseVisualStyleBackColor = true;
            btnTemplateCancel.Click += BtnTemplateCancel_Click;
            // 
            // InputTemplateNameForm
            // 
            AcceptButton = btnTemplateSave;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            CancelButton = btnTemplateCancel;
            CausesValidation = false;
            ClientSize = new System.Drawing.Size(340, 113);
            Controls.Add(btnTemplateCancel);
            Controls.Add(btnTemplateSave);
            Controls.Add(grbTemplateBody);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InputTemplateNameForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add new template";
            TopMost = true;
            Load += InputTemplateNameForm_Load;
            grbTemplateBody.ResumeLayout(false);
            grbTemplateBody.PerformLayout();
            ResumeLayout(false);
        }
        #endregion [Designer Code]


    }

}
