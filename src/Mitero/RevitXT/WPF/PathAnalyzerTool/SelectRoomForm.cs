/*
 * Lets the user pick a room and hands it to the invoking form's Controller. The form is in edit
 * mode exactly when EditItem is non-null, and only the constructors taking a PathListModel set it.
 * In edit mode, Add replaces EditItem's room; otherwise it adds a new path. The Controller call is
 * followed by a reload of the invoker's dgvPaths grid, selection of its last row, and then the
 * form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.RevitXT.WPF.PathAnalyzerTool.Models;

namespace Mitero.RevitXT.WPF.PathAnalyzerTool
{
    internal class SelectRoomForm : Form
    {
        /// <summary>
        /// A non-null value puts the form in edit mode. The constructors assign it only when the
        /// argument is non-null.
        /// </summary>
        private PathListModel EditItem;
        private System.ComponentModel.IContainer components;
        private GroupBox grbBody;
        private Button btnRoomAdd;
        private Button btnRoomCancel;
        private Button btnPickCoordinates;
        private Label lblRoom;
        internal ComboBox cbRoom;
        public PathAnalyzerForm Invoker { get; set; }

        public SelectRoomForm()
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
        }

        public SelectRoomForm(PathListModel editItem)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            if (editItem != null)
            {
                EditItem = editItem;
            }
            if (GetEditMode())
            {
                btnRoomAdd.Text = "Change";
            }
        }


        public SelectRoomForm(PathAnalyzerForm inv)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            Invoker = inv;
        }

        public SelectRoomForm(PathAnalyzerForm inv, PathListModel editItem)
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            Invoker = inv;
            if (editItem != null)
            {
                EditItem = editItem;
            }
            if (GetEditMode())
            {
                btnRoomAdd.Text = "Change";
            }
        }

        private void BtnRoomCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnRoomAdd_Click(object sender, EventArgs e)
        {
            // Despite its name, this holds the index of the Include column, or column 0 if that
            // column is absent. It is passed as the column argument when the last row is
            // reselected.
            int initialRowIdx = Invoker.dgvPaths.Columns.Contains("Include") 
                ? Invoker.dgvPaths.Columns["Include"].Index : 0; 
            RoomModel room = cbRoom.SelectedItem as RoomModel;
            if (GetEditMode())
            {
                // Choosing the room the entry already has closes the form without calling the
                // controller or reloading the grid.
                if (EditItem.Id == room.Id)
                {
                    Close();
                    return;
                }
                Invoker.Controller.EditPath(EditItem, room.GetRoom());
            }
            else
            {
                Invoker.Controller.AddPath(room.GetRoom());
            }
            // The reload runs between DisableEvents and EnableEvents, so the grid is refilled
            // while the invoker's event handling is switched off.
            Invoker.DisableEvents();
            Invoker.ReloadDatagridView(Invoker.dgvPaths, Invoker.Controller.GetPaths(),
                Invoker.Controller.GetEmptyPath());
            Invoker.EnableEvents();
            // Rows.Count - 1 selects the bottom row of the refreshed grid.
            Invoker.SelectRow(Invoker.dgvPaths, Invoker.dgvPaths.Rows.Count - 1, initialRowIdx);
            Close();
        }

        internal bool GetEditMode()
        {
            return EditItem != null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton make Enter trigger Add and Escape trigger Cancel. The Pick
        /// button is created disabled and hidden.
        /// </summary>
        private void InitializeComponent()
        {
            grbBody = new GroupBox();
            btnPickCoordinates = new Button();
            cbRoom = new ComboBox();
            lblRoom = new Label();
            btnRoomAdd = new Button();
            btnRoomCancel = new Button();
            grbBody.SuspendLayout();
            SuspendLayout();
            // 
            // grbBody
            // 
            grbBody.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grbBody.Controls.Add(btnPickCoordinates);
            grbBody.Controls.Add(cbRoom);
            grbBody.Controls.Add(lblRoom);
            grbBody.Location = new Point(12, 12);
            grbBody.Name = "grbBody";
            grbBody.Size = new Size(316, 60);
            grbBody.TabIndex = 0;
            grbBody.TabStop = false;
            // 
            // btnPickCoordinates
            // 
            btnPickCoordinates.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnPickCoordinates.Enabled = false;
            btnPickCoordinates.Location = new Point(235, 16);
            btnPickCoordinates.Name = "btnPickCoordinates";
            btnPickCoordinates.Size = new Size(75, 23);
            btnPickCoordinates.TabIndex = 2;
            btnPickCoordinates.Text = "Pick";
            btnPickCoordinates.UseVisualStyleBackColor = true;
            btnPickCoordinates.Visible = false;
            // 
            // cbRoom
            // 
            cbRoom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbRoom.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRoom.FormattingEnabled = true;
            cbRoom.Location = new Point(47, 17);
            cbRoom.Name = "cbRoom";
            cbRoom.Size = new Size(263, 21);
            cbRoom.TabIndex = 1;
            // 
            // lblRoom
            // 
            lblRoom.AutoSize = true;
            lblRoom.Location = new Point(6, 20);
            lblRoom.Name = "lblRoom";
            lblRoom.Size = new Size(35, 13);
            lblRoom.TabIndex = 0;
            lblRoom.Text = "Room";
            // 
            // btnRoomAdd
            // 
            btnRoomAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRoomAdd.Location = new Point(172, 78);
            btnRoomAdd.Name = "btnRoomAdd";
            btnRoomAdd.Size = new Size(75, 23);
            btnRoomAdd.TabIndex = 3;
            btnRoomAdd.Text = "Add";
            btnRoomAdd.UseVisualStyleBackColor = true;
            btnRoomAdd.Click += new EventHandler(BtnRoomAdd_Click);
            // 
            // btnRoomCancel
            // 
            btnRoomCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRoomCancel.DialogResult = DialogResult.Cancel;
            btnRoomCancel.Location = new Point(253, 78);
            btnRoomCancel.Name = "btnRoomCancel";
            btnRoomCancel.Size = new Size(75, 23);
            btnRoomCancel.TabIndex = 4;
            btnRoomCancel.Text = "Cancel";
            btnRoomCancel.UseVisualStyleBackColor = true;
            btnRoomCancel.Click += new EventHandler(BtnRoomCancel_Click);
            // 
            // SelectRoomForm
            // 
            AcceptButton = btnRoomAdd;
            AutoScaleDimensions = new SizeF(6F, 13F);
            CancelButton = btnRoomCancel;
            CausesValidation = false;
            ClientSize = new Size(340, 113);
            Controls.Add(btnRoomCancel);
            Controls.Add(btnRoomAdd);
            Controls.Add(grbBody);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectRoomForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select room";
            TopMost = true;
            grbBody.ResumeLayout(false);
            grbBody.PerformLayout();
            ResumeLayout(false);
        }
    }
}
