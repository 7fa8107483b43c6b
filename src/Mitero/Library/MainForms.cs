/*
 * Two dialogs: a modal prompt that returns one line of text, optionally checked by a validator the
 * caller supplies, and a single-instance, top-most window that shows log entries in a read-only
 * Telerik grid grouped by message level. The prompt's Show overloads store the prompt, caption and
 * default in fields, and the Load handler copies them into the controls, so the values must be set
 * before the dialog opens. The log window binds its grid to ErrorLogs only on Load, so SetLogs has
 * to run before it is shown. It clears the shared instance when it closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Mitero.Library.Components;

namespace Mitero.Library
{
    #region Dialog's Forms

    // InputBox
    public class InputBox : Form
    {
        /// <summary>
        /// Return true to accept the text; returning false keeps the dialog open with the text
        /// unchanged.
        /// </summary>
        public delegate bool ValidationDelegate(string inputText);
        private ValidationDelegate validationDelegate;
        #region Form Vars
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtInput;
        /// <summary>
        /// Required designer variable.
        /// </summary>

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// These fields are the only link between callers and the controls: Show writes them, Load
        /// pushes them into the controls, and OK copies the accepted text back into inputResponse.
        /// </summary>
        private string formCaption = String.Empty;
        private string formPrompt = String.Empty;
        private string inputResponse = String.Empty;
        private string defaultValue = String.Empty;
        #endregion


        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public InputBox()
        {
            WindowHandle.FixDisplayScaling(this);
            // Required designer
            InitializeComponent();

            WindowHandle.ScaleByDpi(this);
            // Set the form start position
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
        }

        #region Public Methods

        /// <summary>
        /// Passing null for vd accepts any text.
        /// </summary>
        public InputBox(string Prompt, string Title, ValidationDelegate vd)
            : this()
        {
            validationDelegate = vd;
            this.FormPrompt = Prompt;
            this.FormCaption = Title;
        }
        /// <summary>
        /// Shows the dialog with a prompt message.
        /// </summary>
        /// <param name="Prompt">The prompt message.</param>
        /// <returns>string - the inputted response.</returns>

        public string Show(string Prompt)
        {
            // Must be set before ShowDialog because InputBox_Load reads the fields when the form
            // opens.
            this.FormPrompt = Prompt;

            this.ShowDialog();

            // Only a validated OK writes InputResponse, so after Cancel or closing the window this
            // stays empty, or holds the last accepted text. Example: with a default of "A1",
            // pressing Cancel returns "", not "A1".
            string returnResponse = this.InputResponse;
            this.Close();

            return returnResponse;
        }

        /// <summary>
        /// Shows the dialog with a prompt message and dialog title.
        /// </summary>
        /// <param name="Prompt">The prompt message.</param>
        /// <param name="Title">The dialog title</param>
        /// <returns>string - the inputted response.</returns>
        public string Show(string Prompt, string Title)
        {
            this.FormPrompt = Prompt;
            this.FormCaption = Title;

            this.ShowDialog();

            string returnResponse = this.InputResponse;
            this.Close();

            return returnResponse;
        }

        /// <summary>
        /// Shows the dialog with a prompt, title and default input value.
        /// </summary>
        /// <param name="Prompt">The prompt message.</param>
        /// <param name="Title">The dialog title.</param>
        /// <param name="Default">The default input value.</param>
        /// <returns>string - the inputted response.</returns>
        public string Show(string Prompt, string Title, string Default)
        {
            this.FormPrompt = Prompt;
            this.FormCaption = Title;
            // The default only pre-fills the box; it is returned only if the user accepts it with
            // OK.
            this.DefaultValue = Default;

            this.ShowDialog();

            string returnResponse = this.InputResponse;
            this.Close();

            return returnResponse;
        }
        #endregion


        #endregion

        #region Properties

        /// <summary>
        /// The form's caption/title.
        /// </summary>
        public string FormCaption
        {
            get { return this.formCaption; }
            set { this.formCaption = value; }
        }

        /// <summary>
        /// The form's prompt message.
        /// </summary>
        public string FormPrompt
        {
            get { return this.formPrompt; }
            set { this.formPrompt = value; }
        }

        /// <summary>
        /// The user's inputed response.
        /// </summary>
        public string InputResponse
        {
            get { return this.inputResponse; }
            set { this.inputResponse = value; }
        }
        /// <summary>
        /// Default value
        /// </summary>
        public string DefaultValue
        {
            get { return this.defaultValue; }
            set { this.defaultValue = value; }
        }
        #endregion

        #region Dispose
       
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputBox));
            this.lblPrompt = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            resources.ApplyResources(this.lblPrompt, "lblPrompt");
            this.lblPrompt.BackColor = System.Drawing.SystemColors.Control;
            this.lblPrompt.Name = "lblPrompt";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Tag = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button1.Name = "button1";
            this.button1.Tag = "Cancel";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtInput
            // 
            this.txtInput.AcceptsReturn = true;
            resources.ApplyResources(this.txtInput, "txtInput");
            this.txtInput.Name = "txtInput";
            this.txtInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInput_KeyPress);
            // 
            // InputBox
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblPrompt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.Tag = "Inputbox";
            this.Load += new System.EventHandler(this.InputBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Locals
        private void InputBox_Load(object sender, EventArgs e)
        {
            //set the default value
            txtInput.Text = this.defaultValue;
            // Set the prompt
            lblPrompt.Text = this.formPrompt;
            // Set the form title
            this.Text = this.formCaption;

            //select all text in textbox
            txtInput.SelectionStart = 0;
            // Selecting the whole default lets the first keystroke replace it.
            txtInput.SelectionLength = this.txtInput.Text.Length;
            txtInput.Focus();            
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A rejected value leaves DialogResult unset and the dialog open so the user can
            // correct it; the validator sees the raw text, untrimmed.
            if (validationDelegate != null && !validationDelegate(txtInput.Text))
            {
                return;
            }
            txtInput.Focus();
            // InputResponse is assigned before DialogResult ends ShowDialog, so the Show caller
            // reads the accepted text.
            this.InputResponse = txtInput.Text;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Cancel never touches InputResponse.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void txtInput_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter (character 13) is consumed so the box gets no line break, and it is routed
            // through the OK button, so the validator still applies.
            if (e.KeyChar == (char)(13) || e.KeyChar == (char)(13))
            {
                e.Handled = true;
                btnOK.PerformClick();
            }
        }
        #endregion
    }

    /// <summary>
    /// Only one log window is meant to exist at a time. Callers get it through Instance, and
    /// FormClosing clears the static reference, so the next Instance call builds a new form instead
    /// of returning the closed one.
    /// </summary>
    internal class LogForm : Form
    {
        public static LogForm Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new LogForm();
                return _instance;
            }
        }

        public static void Kill()
        {
            _instance = null;
        }

        private static LogForm _instance;
        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnSaveReport;
        private RadGridView grid;

        public bool GroupByType { get; set; }
        public bool GroupByFile { get; set; }
        public bool ShowFiles { get; set; }

        /// <summary>
        /// Both lists start empty in the constructor, so the grid binds to an empty list if SetLogs
        /// is never called.
        /// </summary>
        public List<LogModel> ErrorLogs { get; set; }
        public List<LogModel> WarningLogs { get; set; }
        public LogForm()
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();

            WindowHandle.ScaleByDpi(this);
            this.ErrorLogs = new List<LogModel>();
            this.WarningLogs = new List<LogModel>();

            ControlLocalizator.Localize(this);
            // The title comes from the Tag set in InitializeComponent, passed to Locale._T, and
            // replaces the designer's placeholder text; this only works after InitializeComponent
            // has set the Tag.
            this.Text = Locale._T(this.Tag.ToString());

            TelerikUtilities.SetTheme(grid);

        }

        private void LogForm_Load(object sender, EventArgs e)
        {
            // Places the window at the bottom-right of the full bounds of the screen that holds
            // it. Example: a 1920×1080 screen and a 730×210 window give Left 1190 and Top 870.
            int w = Screen.GetBounds(this).Right;
            int h = Screen.GetBounds(this).Bottom;

            this.Left = w - this.Width;
            this.Top = h - this.Height;

            // BeginUpdate and EndUpdate batch the binding, column fitting and grouping into one
            // layout pass.
            grid.BeginUpdate();
            // Binding happens only here; a List raises no change events, so later changes to
            // ErrorLogs appear only if DataSource is set again.
            grid.DataSource = this.ErrorLogs;

            grid.MasterTemplate.AllowAddNewRow = false;
            grid.ShowGroupPanel = false;
            grid.AutoGenerateColumns = true;
            grid.MasterTemplate.AllowColumnResize = true;
            grid.MasterTemplate.BestFitColumns();
            grid.GroupDescriptors.Clear();
            // Groups rows by the MessageLevel property of each LogModel, highest value first;
            // AutoExpandGroups, set in the designer, keeps every group open.
            grid.GroupDescriptors.Add("MessageLevel", System.ComponentModel.ListSortDirection.Descending);

            grid.EndUpdate();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The caller's list becomes ErrorLogs. Call this before the form is shown, because the
        /// grid binds only in Load.
        /// </summary>
        internal void SetLogs(List<LogModel> list)
        {
            this.ErrorLogs = list.OrderBy(l => l.MessageLevel.ToString()).ToList();

            this.ErrorLogs = list;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the singleton so Instance does not return this form after it has closed.
            LogForm.Kill();
        }

        private void btnSaveReport_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only (no new or edited rows) and fills its width. btnCancel is the
        /// form's CancelButton, so Esc closes the window. TopMost keeps the window above other
        /// windows.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSaveReport = new System.Windows.Forms.Button();
            this.grid = new Telerik.WinControls.UI.RadGridView();

            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(640, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Tag = "Close";
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSaveReport
            // 
            this.btnSaveReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveReport.Location = new System.Drawing.Point(504, 152);
            this.btnSaveReport.Name = "btnSaveReport";
            this.btnSaveReport.Size = new System.Drawing.Size(130, 23);
            this.btnSaveReport.TabIndex = 103;
            this.btnSaveReport.Tag = "Save Report";
            this.btnSaveReport.Text = "Save Report";
            this.btnSaveReport.UseVisualStyleBackColor = true;
            this.btnSaveReport.Visible = false;
            this.btnSaveReport.Click += new System.EventHandler(this.btnSaveReport_Click);

            //grid
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.grid.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.grid.Location = new System.Drawing.Point(4, 4);
            this.grid.MasterTemplate.AllowAddNewRow = false;
            this.grid.MasterTemplate.AllowEditRow = false;
            this.grid.MasterTemplate.AutoExpandGroups = true;
            this.grid.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grid.MasterTemplate.Caption = "Logs";
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.grid.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grid.Name = "grid";
            // 
            // 
            // 
            this.grid.RootElement.ControlBounds = new System.Drawing.Rectangle(4, 4, 240, 150);
            this.grid.Size = new System.Drawing.Size(707, 145);
            this.grid.TabIndex = 5;
            this.grid.TabStop = false;

            // 
            // LogForm
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(717, 176);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnSaveReport);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 200);
            this.Name = "LogForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "Errors and Warnings";
            this.Text = "EmptyForm";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogForm_FormClosing);
            this.Load += new System.EventHandler(this.LogForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grid.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }
    }
    #endregion
}
