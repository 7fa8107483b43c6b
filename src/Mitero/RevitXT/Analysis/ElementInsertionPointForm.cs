/*
 * Shows a dialog where the user picks the origin for a calculation: the relative (internal) base
 * point, the project base point or the survey point. The choice is stored as an integer parameter
 * on the Revit document's project information. The constructor uses the position flag to pick the
 * parameter and the warning text. If the first lookup of that parameter returns null, it creates
 * the parameter and looks it up again. LoadSettings then turns the stored integer into a checked
 * radio button, and btnOK_Click turns the checked button back into an integer, writes it to the
 * same parameter and exposes it through ProjectCoordinates.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.RevitXT.Library;

namespace Mitero.RevitXT.Analysis
{
    public class ElementInsertionPointForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// True selects the insertion-point mode with the base-point parameter, and false selects
        /// the elevation mode with the base-elevation parameter; the flag also decides which
        /// integer stands for relative and which for project.
        /// </summary>
        private bool _position;
        private int _projectCoordinates;
        private UIApplication _application;

        private Element _projectInfo;
        private Mitero_Parameter _param;
        private Parameter _coordinateParam;

        private IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        public DoubleClickRadioButton rbtRelative;
        public DoubleClickRadioButton rbtProject;
        public DoubleClickRadioButton rbtShared;
        private System.Windows.Forms.GroupBox grpCalculationOrigin;
        private System.Windows.Forms.Label lblWarning;

        /// <summary>
        /// Holds the code written by the last OK; it stays 0 until btnOK_Click runs.
        /// </summary>
        public int ProjectCoordinates
        {
            get { return _projectCoordinates; }
        }

        public ElementInsertionPointForm(bool position, UIApplication application)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            _position = position;
            _application = application;
            // The document's ProjectInformation (a Mitero.RevitXT.Library.Document class would hide Revit's Document in 51 library files).
            _projectInfo = _application.ActiveUIDocument.Document.ProjectInformation;

            if (_position)
            {
                lblWarning.Text = Locale._T(
                    "The values for the coordinates are not changed when the element is repositioned.") + Environment.NewLine
                    + Locale._T("Please run the command again, after you modify/add elements.") + Environment.NewLine
                    + string.Format(Locale._T("Values are updated on save. You can change the bahaviour in {0} settings."), 
                        Msg.ProductName) + Environment.NewLine
                    + Locale._T("Start and end point for columns are calculated from analytical model.");

                _param = Mitero_Parameters.Mitero_ANALYTICAL_BASE_POINT_TYPE;
            }
            else
            {
                lblWarning.Text = Locale._T(
                    "The values for total thickness and elevation are not changed when the element is repositioned or changed.") + Environment.NewLine
                    + Locale._T("Please run the command again, after you modify/add elements.") + Environment.NewLine
                    + string.Format(Locale._T("Values are updated on save. You can change the bahaviour in {0} settings."),
                        Msg.ProductName);

                _param = Mitero_Parameters.Mitero_ANALYTICAL_BASE_ELEVATION_TYPE;
            }

            _coordinateParam = Parameters.get_Parameter(_projectInfo, _param);

            // Creates the project-info parameter on first use and reads it back, so LoadSettings
            // has a parameter to read.
            if (_coordinateParam == null)
            {
                // Add parameter to project info
                Parameters.CreateInstanceParameter(_application, _param, true);

                _coordinateParam = Parameters.get_Parameter(_projectInfo, _param);
            }

            LoadSettings();

        }

        private void rbtShared_DoubleClick(object sender, EventArgs e)
        {
            Mitero.Library.Messages.ShowLogText("foo", null);
        }

        private void rbtRelative_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on this option runs the same mapping and parameter write as the OK
            // button.
            btnOK_Click(sender, e);
        }

        private void rbtProject_DoubleClick(object sender, EventArgs e)
        {
            btnOK_Click(sender, e);
        }

        private void LoadSettings()
        {
            // Values 1 and 2 have explicit cases; any other value, such as 0, checks the option
            // that the current mode writes as 0.
            switch (_coordinateParam.AsInteger())
            {
                case 1:
                    if (_position)
                    {
                        rbtProject.Checked = true;
                    }
                    else
                    {
                        rbtRelative.Checked = true;
                    }
                    break;
                case 2: // shared coordinate
                    rbtShared.Checked = true;
                    break;
                default:
                    {
                        if (_position)
                        {
                            rbtRelative.Checked = true;
                        }
                        else
                        {
                            rbtProject.Checked = true;
                        }
                    }
                    break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_position)
            {
                // Position mode writes relative as 0, project as 1 and shared as 2, while
                // elevation mode swaps the first two; for example, elevation mode with Relative
                // checked writes 1, and LoadSettings reads that back as Relative, so both mappings
                // must change together.
                _projectCoordinates = rbtRelative.Checked ? 0 : rbtShared.Checked ? 2 : 1;
            }
            else
            {
                _projectCoordinates = rbtRelative.Checked ? 1 : rbtShared.Checked ? 2 : 0;
            }
            
            Parameters.set_Parameter(_projectInfo, _param, _projectCoordinates);
        }

        protected override void Dispose(bool disposing)
        {
            // components is not assigned in this InitializeComponent, so this check keeps Dispose
            // from touching a null container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.rbtRelative = new Mitero.Library.Components.DoubleClickRadioButton();
            this.rbtProject = new Mitero.Library.Components.DoubleClickRadioButton();
            this.rbtShared = new Mitero.Library.Components.DoubleClickRadioButton();
            this.grpCalculationOrigin = new System.Windows.Forms.GroupBox();
            this.lblWarning = new System.Windows.Forms.Label();
            this.grpCalculationOrigin.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(607, 187);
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
            this.btnOK.Location = new System.Drawing.Point(526, 187);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 100;
            this.btnOK.Tag = "OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // rbtRelative
            // 
            this.rbtRelative.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtRelative.AutoSize = true;
            this.rbtRelative.Checked = true;
            this.rbtRelative.Location = new System.Drawing.Point(9, 90);
            this.rbtRelative.Name = "rbtRelative";
            this.rbtRelative.Size = new System.Drawing.Size(161, 17);
            this.rbtRelative.TabIndex = 4;
            this.rbtRelative.TabStop = true;
            this.rbtRelative.Tag = "Relative Base Point (internal)";
            this.rbtRelative.Text = "Relative Base Point (internal)";
            this.rbtRelative.UseVisualStyleBackColor = true;
            // 
            // rbtProject
            // 
            this.rbtProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtProject.AutoSize = true;
            this.rbtProject.Location = new System.Drawing.Point(9, 113);
            this.rbtProject.Name = "rbtProject";
            this.rbtProject.Size = new System.Drawing.Size(112, 17);
            this.rbtProject.TabIndex = 5;
            this.rbtProject.Tag = "Project Base Point";
            this.rbtProject.Text = "Project Base Point";
            this.rbtProject.UseVisualStyleBackColor = true;
            // 
            // rbtShared
            // 
            this.rbtShared.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtShared.AutoSize = true;
            this.rbtShared.Location = new System.Drawing.Point(9, 136);
            this.rbtShared.Name = "rbtShared";
            this.rbtShared.Size = new System.Drawing.Size(85, 17);
            this.rbtShared.TabIndex = 6;
            this.rbtShared.Tag = "Survey Point";
            this.rbtShared.Text = "Survey Point";
            this.rbtShared.UseVisualStyleBackColor = true;
            // 
            // grpCalculationOrigin
            // 
            this.grpCalculationOrigin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpCalculationOrigin.Controls.Add(this.lblWarning);
            this.grpCalculationOrigin.Controls.Add(this.rbtShared);
            this.grpCalculationOrigin.Controls.Add(this.rbtProject);
            this.grpCalculationOrigin.Controls.Add(this.rbtRelative);
            this.grpCalculationOrigin.Location = new System.Drawing.Point(12, 12);
            this.grpCalculationOrigin.Name = "grpCalculationOrigin";
            this.grpCalculationOrigin.Size = new System.Drawing.Size(670, 163);
            this.grpCalculationOrigin.TabIndex = 7;
            this.grpCalculationOrigin.TabStop = false;
            this.grpCalculationOrigin.Tag = "Calculation Origin Group";
            this.grpCalculationOrigin.Text = "Calculation Origin Group";
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblWarning.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWarning.Location = new System.Drawing.Point(9, 19);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(655, 56);
            this.lblWarning.TabIndex = 7;
            this.lblWarning.Text = "abc<b>def</b>";
            // 
            // ElementInsertionPointForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(694, 222);
            this.Controls.Add(this.grpCalculationOrigin);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElementInsertionPointForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Insertion Point to Parameter";
            this.Text = "Insertion Point to Parameter";
            this.grpCalculationOrigin.ResumeLayout(false);
            this.grpCalculationOrigin.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
