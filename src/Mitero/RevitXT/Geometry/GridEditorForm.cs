/*
 * Lets the user give new names to a set of Revit grids in a Telerik grid view, then writes those
 * names back to the model. The form binds the caller's list of GridData rows. Each row wraps one
 * Revit grid and shows read-only angle, orientation and midpoint columns plus an editable
 * NewGridName column. The two sort buttons fill NewGridName for every row from one typed start
 * value, stepping past names already in the names list or given to another row. Cell changes and
 * the Apply button check the same two conflict rules, and Apply writes names through
 * GridData.UpdateName only when no row conflicts.
 */
using Autodesk.Revit.ApplicationServices;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.Library.Forms;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.Geometry
{
    public partial class GridEditorForm : Form
    {
        /// <summary>
        /// The caller's list, bound directly as the grid's data source, so edits made in the grid
        /// land in these objects.
        /// </summary>
        private List<GridData> _data;
        private ProjectUnitData _pud;
        /// <summary>
        /// A new name must not match any entry here, nor a NewGridName already held by another row.
        /// </summary>
        private List<string> _names;
        /// <summary>
        /// True while SetValues fills names, so grid_CurrentCellChanged skips its conflict check
        /// during the batch.
        /// </summary>
        private bool _updating = false;

        public GridEditorForm(List<GridData> data, ProjectUnitData pud, List<string> names)
        {
            // Display scaling is fixed before the controls exist; DPI scaling is applied after
            // InitializeComponent has created them.
            WindowHandle.FixDisplayScaling(this);

            InitializeComponent();
            WindowHandle.ScaleByDpi(this);

            ControlLocalizator.Localize(this);
            // The title is translated from Tag, which keeps the untranslated text set in the
            // designer.
            this.Text = Locale._T(this.Tag.ToString());

            // CurrentProvider is static, so this localization applies to every RadGridView created
            // afterwards, not only this grid.
            Telerik.WinControls.Localization.LocalizationProvider<Telerik.WinControls.UI.Localization.RadGridLocalizationProvider>.CurrentProvider = new Mitero.Library.Components.RadGridLocalization();
            Mitero.Library.Components.TelerikUtilities.SetTheme(grid);

            _data = data;
            _pud = pud;
            _names = names;

            BindData();
        }

        /// <summary>
        /// Columns are generated from GridData's properties; the Browsable and ReadOnly attributes
        /// decide which are shown and editable.
        /// </summary>
        private void BindData()
        {
            grid.BeginUpdate();

            grid.DataSource = _data;

            grid.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;

            grid.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.CellSelect;
            grid.MultiSelect = false;

            grid.EndUpdate();
        }

        private void butAtoZ_Click(object sender, EventArgs e)
        {
            SetValues(true);
        }

        private void butZtoA_Click(object sender, EventArgs e)
        {
            SetValues(false);
        }

        /// <summary>
        /// Example, ascending with input "1" and "2" in _names: row one gets "1"; row two steps to
        /// "2", finds it taken, then gets "3" and sets errors; row three steps once to "4".
        /// </summary>
        private void SetValues(bool ascending)
        {
            _updating = true;

            bool isNumeric = false;
            bool errors = false;
            string input_value = string.Empty;

            var dialog_result = BetterInputBox.ShowDialog(Locale._T("Grid Name"), Locale._T("Grid Name"), Locale._T("Input first grid name (letters or numbers)"),
                Locale._T("OK"), Locale._T("Cancel"), SystemIcons.Question.ToBitmap(), ref input_value);

            if (dialog_result == DialogResult.OK)
            {
                if (input_value.Length > 0)
                {
                    int number = 0;
                    // Input "007" parses to 7; the text is kept while it is free, but the first
                    // numeric step writes "8" and drops the zeros.
                    isNumeric = int.TryParse(input_value, out number);

                    string s = string.Format("{0}", ResourceMgr.AlphabeticSequence.Substring(0, 7));

                    // Every row's NewGridName is overwritten first, so names typed earlier stop
                    // counting as conflicts in the loop below.
                    foreach (GridViewRowInfo row in grid.MasterView.Rows)
                    {
                        (row.DataBoundItem as GridData).NewGridName = s.Increment();
                    }

                    // Rows are named in the order the view currently lists them.
                    foreach (GridViewRowInfo row in grid.MasterView.Rows)
                    {
                        var gd = row.DataBoundItem as GridData;

                        int j = 0;
                        // The test is ">= 1" because gd does not yet hold input_value, unlike the
                        // "> 1" checks elsewhere, which count the row itself.
                        while (_names.Contains(input_value) || _data.Where(d => d.NewGridName == input_value).ToList().Count >= 1)
                        {
                            if (isNumeric)
                            {
                                if (ascending)
                                    number++;
                                else
                                    number--;
                                input_value = number.ToString();
                            }
                            else
                            {
                                if (ascending)
                                    input_value = input_value.Increment();
                                else
                                    input_value = input_value.Decrement();
                            }
                            j++;
                        }
                        // Every row after the first needs at least one step past the previous
                        // row's name, so only a second step marks a skipped name.
                        if (j > 1) errors = true;
                        gd.NewGridName = input_value;
                        // The name was changed on the bound object rather than through a cell, so
                        // the row is redrawn to show it.
                        row.InvalidateRow();
                    }
                }

                if (errors)
                {
                    ShowError(Locale._T("Some of the grid names already exist and were skipped in the process."));
                }
            }
            // Reset on every path, including a cancelled dialog or empty input.
            _updating = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void grid_CurrentCellChanged(object sender, Telerik.WinControls.UI.CurrentCellChangedEventArgs e)
        {
            if (!_updating && e.CurrentCell != null && e.CurrentCell.ColumnInfo.Name == "NewGridName")
            {
                GridData gd = e.CurrentCell.RowInfo.DataBoundItem as GridData;

                if (gd != null)
                {
                    if (gd.NewGridName != null && gd.NewGridName.Length > 0)
                    {
                        // Count "> 1" because the row being checked is itself in _data.
                        if (_names.Contains(gd.NewGridName) || _data.Where(d => d.NewGridName == gd.NewGridName).ToList().Count > 1)
                        {
                            ToastGridExists(gd.NewGridName);
                        }
                    }
               }
            }
        }

        private void ToastGridExists(string gridName)
        {
            ShowError(string.Format(Locale._T("Grid with name {0} already exists."), gridName));
        }

        private void ShowError(string msg)
        {
            // The form's handle is passed so the message opens over this window.
            Mitero.Library.Messages.ShowError("Error".Translate(), msg, new WindowHandle(this.Handle));
        }

        private int ToastX()
        {
            // Half of the grid's right edge in its parent's coordinates; with the designer values
            // (6 + 758) / 2 = 382.
            return (grid.Location.X + grid.Size.Width) / 2;
        }

        private int ToastY()
        {
            return (grid.Location.Y + grid.Size.Height) / 2;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Every non-empty name is checked before any is applied, so a conflict stops the whole
            // apply.
            foreach (GridData gd in _data)
            {
                if (gd.NewGridName != null && gd.NewGridName.Length > 0)
                {
                    if (_names.Contains(gd.NewGridName) || _data.Where(d => d.NewGridName == gd.NewGridName).ToList().Count > 1)
                    {
                        ToastGridExists(gd.NewGridName);
                        // The form stays open and no grid has been renamed.
                        return;
                    }
                }
            }

            foreach (GridData gd in _data)
            {
                gd.UpdateName();
            }
            this.Close();
        }
    }

    /// <summary>
    /// Wraps one Revit grid for binding. Of the properties shown as columns, only NewGridName lacks
    /// ReadOnly, so it is the one editable column.
    /// </summary>
    public class GridData
    {
        private long _id;
        private Autodesk.Revit.DB.Grid _g;
        private ProjectUnitData _pud;
        private double _angle;
        private double _angleLessThanPi;
        List<string> _names = new List<string>();

        [Browsable(false)]
        public Autodesk.Revit.DB.ElementId ElementID { get; set; }

        [ReadOnly(true)]
        [Browsable(false)]
        public double Angle
        {
            get
            {
                // The raw angle is converted from API units into project units and then formatted.
                return _pud.FormatAngle(_pud.ConvertAngleFromAPI(_angle));
            }
        }

        [ReadOnly(true)]
        [LocalizedDisplayName("Grid Angle Column")]
        public double AngleLessThanPi
        {
            get
            {
                return _pud.FormatAngle(_pud.ConvertAngleFromAPI(_angleLessThanPi));
            }
        }

        [ReadOnly(true)]
        [LocalizedDisplayName("Grid Vertical Column")]
        public bool IsVertical
        {
            get
            {
                // Compares the converted, formatted Angle using EQ, not the raw _angle.
                return Angle.EQ(90) || Angle.EQ(270);
            }
        }

        [ReadOnly(true)]
        [LocalizedDisplayName("Grid Horizontal Column")]
        public bool IsHorizontal
        {
            get
            {
                return Angle.EQ(0) || Angle.EQ(180);
            }
        }

        [Browsable(false)]
        public Autodesk.Revit.DB.XYZ StartPoint { get; set; }
        [Browsable(false)]
        public Autodesk.Revit.DB.XYZ EndPoint { get; set; }

        [Browsable(false)]
        public double StartX
        {
            get
            {
                return StartPoint.X;
            }
        }

        [Browsable(false)]
        public double StartY
        {
            get
            {
                return StartPoint.Y;
            }
        }

        [Browsable(false)]
        public double EndX
        {
            get
            {
                return EndPoint.X;
            }
        }

        [Browsable(false)]
        public double EndY
        {
            get
            {
                return EndPoint.Y;
            }
        }

        [ReadOnly(true)]
        [LocalizedDisplayName("Grid Middle X Column")]
        public double MidX
        {
            get
            {
                // The midpoint of the two curve ends, converted to project length units.
                return _pud.FormatLength(_pud.ConvertLengthFromAPI((StartPoint.X + EndPoint.X) / 2));
            }
        }

        [ReadOnly(true)]
        [LocalizedDisplayName("Grid Middle Y Column")]
        public double MidY
        {
            get
            {
                return _pud.FormatLength(_pud.ConvertLengthFromAPI((StartPoint.Y + EndPoint.Y) / 2));
            }
        }

        [ReadOnly(true)]
        [LocalizedDisplayName("Grid Name Column")]
        public string GridName
        {
            get
            {
                if (_g != null)
                    return _g.Name;
                else
                    return string.Empty;
            }
            set
            {
                // string.Compare with ignoreCase false makes this match case-sensitive.
                if (_names.Where(n => string.Compare(n, value, false) == 0).ToList().Count > 0)
                {
                    Mitero.Library.Messages.ShowErrorInput(Locale._T(string.Format("Grid with name {0} already exists.", value)));
                    // The Revit grid keeps its current name.
                    value = _g.Name;
                }
                else
                {
                    // Writes the name straight to the Revit element.
                    _g.Name = value;
                }
            }
        }

        [LocalizedDisplayName("New Grid Name Column")]
        public string NewGridName { get; set; }

        public GridData(Autodesk.Revit.DB.Grid g, ProjectUnitData pud, List<string> names)
        {
            _id = g.Id.IntegerValueEx();
            _g = g;
            _pud = pud;
            _names = names;
            this.ElementID = _g.Id;
            // Curve parameters 0 and 1 give the grid line's two ends, from which the angle below
            // is computed.
            this.StartPoint = _g.Curve.GetCurvePoint(0);
            this.EndPoint = _g.Curve.GetCurvePoint(1);
            this._angle = Mitero.RevitXT.Library.Math.AngleToX(this.StartPoint, this.EndPoint);
            this._angleLessThanPi = Mitero.RevitXT.Library.Math.AngleLessThanPi(this._angle);
            // Starts empty so UpdateName leaves grids without a new name untouched.
            this.NewGridName = string.Empty;
        }

        public void SetNames(List<string> names)
        {
            // Stores the list reference itself; later changes to that list are seen here.
            _names = names;
        }

        public List<string> GetNames()
        {
            return _names;
        }

        public void UpdateName()
        {
            // Non-empty names go through the GridName setter, which checks _names again before
            // renaming.
            if (NewGridName.Length > 0)
            {
                GridName = NewGridName;
            }
        }
    }
}
