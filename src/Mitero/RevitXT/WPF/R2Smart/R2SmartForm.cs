/*
 * Dialog of the Revit-to-Smartsheet tool, written from its caller: the command sets Controller and
 * shows it modally. The user gives the API key and picks a schedule; Push sends the schedule to the
 * sheet of the same name, Pull reads that sheet back and applies its updatable rows to the model.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.WPF.R2Smart.Controllers;

namespace Mitero.RevitXT.WPF.R2Smart
{
    internal class R2SmartForm : Form
    {
        private TextBox txtApiKey;
        private ComboBox cmbSchedules;
        private Button btnPush;
        private Button btnPull;
        private Button btnClose;

        public R2SmartForm()
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            Text = "Revit to Smartsheet".Translate();
        }

        /// <summary>
        /// This must be set before the form is shown, because Form_Load and both button handlers
        /// use it without a null check.
        /// </summary>
        public R2SmartController Controller { get; set; }

        private void Form_Load(object sender, EventArgs e)
        {
            txtApiKey.Text = Controller.UiModel.ApiKey;
            // The items are the keys of Schedules, so the selected item, cast back to string, is
            // always a valid key for looking up its schedule.
            cmbSchedules.Items.AddRange(Controller.Schedules.Keys.ToArray<object>());
            // With no schedules nothing is selected, and Push and Pull then return at once.
            if (cmbSchedules.Items.Count > 0) cmbSchedules.SelectedIndex = 0;
        }

        private void btnPush_Click(object sender, EventArgs e)
        {
            if (cmbSchedules.SelectedItem == null) return;
            Controller.UiModel.ApiKey = txtApiKey.Text;
            Controller.ReadSchedule(Controller.Schedules[(string)cmbSchedules.SelectedItem]);
            Controller.Action = R2SmartActionE.PushSheet;
            Controller.Execute();
        }

        private void btnPull_Click(object sender, EventArgs e)
        {
            if (cmbSchedules.SelectedItem == null) return;
            Controller.UiModel.ApiKey = txtApiKey.Text;
            Controller.ScheduleName = (string)cmbSchedules.SelectedItem;
            // ListSheets runs first so that SmartSheets can be searched for a sheet named like the
            // schedule. Only that name ties a schedule to its sheet.
            Controller.Action = R2SmartActionE.ListSheets;
            Controller.Execute();
            long sheetId;
            if (!Controller.SmartSheets.TryGetValue(Controller.ScheduleName, out sheetId))
            {
                Messages.ShowInfo("Pull".Translate(), "The schedule was not pushed to Smartsheet yet.".Translate());
                return;
            }
            Controller.SheetId = sheetId;
            // The schedule is read here only when no workbook is loaded yet, as when Pull is used
            // before any Push in this dialog.
            if (Controller.Workbook == null) Controller.ReadSchedule(Controller.Schedules[Controller.ScheduleName]);
            Controller.Action = R2SmartActionE.PullSheet;
            Controller.Execute();
            Controller.Action = R2SmartActionE.ApplySheet;
            Controller.Execute();
        }

        /// <summary>
        /// Close has DialogResult Cancel and is also the form's CancelButton, so either it or the
        /// Escape key ends the modal dialog. Push and Pull leave the dialog open.
        /// </summary>
        private void InitializeComponent()
        {
            var lblApiKey = new Label();
            var lblSchedule = new Label();
            txtApiKey = new TextBox();
            cmbSchedules = new ComboBox();
            btnPush = new Button();
            btnPull = new Button();
            btnClose = new Button();
            SuspendLayout();
            lblApiKey.Location = new System.Drawing.Point(12, 15);
            lblApiKey.Size = new System.Drawing.Size(80, 20);
            lblApiKey.Text = "API key";
            txtApiKey.Location = new System.Drawing.Point(98, 12);
            txtApiKey.Name = "txtApiKey";
            txtApiKey.Size = new System.Drawing.Size(254, 20);
            lblSchedule.Location = new System.Drawing.Point(12, 42);
            lblSchedule.Size = new System.Drawing.Size(80, 20);
            lblSchedule.Text = "Schedule";
            cmbSchedules.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSchedules.Location = new System.Drawing.Point(98, 39);
            cmbSchedules.Name = "cmbSchedules";
            cmbSchedules.Size = new System.Drawing.Size(254, 21);
            btnPush.Location = new System.Drawing.Point(116, 76);
            btnPush.Name = "btnPush";
            btnPush.Size = new System.Drawing.Size(75, 23);
            btnPush.Text = "Push";
            btnPush.Click += btnPush_Click;
            btnPull.Location = new System.Drawing.Point(197, 76);
            btnPull.Name = "btnPull";
            btnPull.Size = new System.Drawing.Size(75, 23);
            btnPull.Text = "Pull";
            btnPull.Click += btnPull_Click;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(278, 76);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.Text = "Close";
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(364, 111);
            Controls.AddRange(new Control[] { lblApiKey, txtApiKey, lblSchedule, cmbSchedules, btnPush, btnPull, btnClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "R2SmartForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += Form_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
