/*
 * Edits the section box of one 3D view from a dialog that offers several ways to produce a box:
 * typed or stepped min/max coordinates, the current selection, checked rooms and spaces, checked
 * grids, or the extents and view range of a chosen plan view. Every path builds a BoundingBoxXYZ
 * with a zero translation, writes it with _v3.SetSectionBoxElement, redraws the section box
 * element through RefreshSectionBox, reads the box back into _bBox and pushes it into the six text
 * boxes. The room and grid lists are rebuilt by FillRooms/FillGrids and narrowed by
 * FilterRooms/FilterGrids into the two trees. The Close, Apply and Zoom buttons save the UI state
 * as JSON in the settings, set Action for the caller and close. A separate button duplicates the
 * active view under a unique name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Mitero;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Analysis;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Components;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Properties;
using Mitero.RevitXT.View.Models;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using DocumentExtensions = Mitero.RevitXT.Library.Extensions.DocumentExtensions;
using ParameterExtension = Mitero.RevitXT.Library.Extensions.ParameterExtension;
using Selection = Mitero.RevitXT.Library.Selection;
using UiExtensions = Mitero.Library.Extensions.UiExtensions;
using ViewExtensions = Mitero.RevitXT.Library.Extensions.ViewExtensions;
using Views = Mitero.RevitXT.Library.Views;
using XyzExtensions = Mitero.RevitXT.Library.Extensions.XyzExtensions;
using Settings = Mitero.RevitXT.Properties.Settings;
using Math = System.Math;
using Application = System.Windows.Forms.Application;
using InputBox = Mitero.Library.Components.InputBox;

namespace Mitero.RevitXT.View
{
    public partial class SectionBoxEditorForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Drives the room/space tree; FilterRooms rebuilds its nodes through this helper.
        /// </summary>
        private RadTreeHelper _helper;

        /// <summary>
        /// Drives the grid tree; FilterGrids rebuilds its nodes through this helper.
        /// </summary>
        private RadTreeHelper _helper2;
        /// <summary>
        /// Result for the caller: reset to Cancel on Load, then set to Apply or Zoom only by those
        /// buttons just before closing; the Close button leaves it at Cancel.
        /// </summary>
        public SectionBoxCmdEnum Action { get; set; }
        private UIApplication _uiapp;
        private readonly Document _doc;
        private readonly View3D _v3;
        /// <summary>
        /// Last box read back from the view; SetTextboxValues takes its numbers from here, so it is
        /// refreshed after every write.
        /// </summary>
        private BoundingBoxXYZ _bBox;
        /// <summary>
        /// Converts and formats lengths for the unit text boxes; released in FormClosed.
        /// </summary>
        private ProjectUnitData _pud;

        /// <summary>
        /// All placed rooms and spaces from FillRooms; _filteredRD is the subset shown in the tree,
        /// _rd2 the rooms on the floor picked in cmbFloor.
        /// </summary>
        List<RoomData> _rd = new List<RoomData>();
        List<RoomData> _filteredRD = new List<RoomData>();
        List<RoomData> _rd2 = new List<RoomData>();
        /// <summary>
        /// All grids from FillGrids; _filteredGD is the subset shown in the grid tree.
        /// </summary>
        List<GridModel> _gd = new List<GridModel>();
        List<GridModel> _filteredGD = new List<GridModel>();

        /// <summary>
        /// Suggested name for a new 3D view, taken from the last checked room or grid when a box is
        /// built from them, and cleared once a view is created.
        /// </summary>
        string _newViewName = String.Empty;
        /// <summary>
        /// Non-template plan views offered in cmbViews, sorted by their sorting index.
        /// </summary>
        List<ViewSheetData> _vd;
        /// <summary>
        /// Element id of the section box to redraw; a negative value makes RefreshSectionBox do
        /// nothing.
        /// </summary>
        long _sectinBoxId;
        /// <summary>
        /// Names of 3D views already in the document, compared case-insensitively when naming a new
        /// view; each created name is added so later names stay unique.
        /// </summary>
        private List<string> _existingViews = new List<string>();

        /// <summary>
        /// Stays false while the constructor runs, so the checkbox handlers fired by ReadSettings
        /// do not rebuild the lists; the constructor fills them once afterwards.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Lowest and highest level elevations found by FillGrids, used as the Z range of grid
        /// boxes; starting at the opposite extremes lets the first level set both.
        /// </summary>
        private double _minZ = double.MaxValue;
        private double _maxZ = double.MinValue;

        /// <summary>
        /// Set once a new 3D view has been committed, so the caller can tell that views were added.
        /// </summary>
        public bool NewViewsCreated = false;

        public SectionBoxEditorForm(View3D v3, UIApplication uiApp, Document doc, long sectinBoxId)
        {

            // Display-scaling fix before building controls and DPI scaling after, so the designer
            // sizes are scaled once.
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);

            _v3 = v3;
            _uiapp = uiApp;
            _pud = new ProjectUnitData(doc.MyUnits(), _uiapp);
            _doc = doc;
            // The view's box may carry a translation, which is why the first SetTextboxValues call
            // adds the transform origin.
            _bBox = _v3.GetSectionBoxElement();
            _sectinBoxId = sectinBoxId;

            // From Selection is only usable when something is selected; this flag also decides in
            // ReadSettings whether the saved tab is restored.
            btnFromSelection.Enabled = uiApp.ActiveUIDocument.Selection.GetCount() > 0;
                
            // Control texts are localized first, then the title is translated from the form's Tag.
            Mitero.Library.ControlLocalizator.Localize(this);
            Text = Locale._T(this.Tag.ToString());

            cmbViews.SetTheme();
            tree.TreeView.SetTheme();
            treeGrid.TreeView.SetTheme();
            _helper = new RadTreeHelper(tree.TreeView);
            _helper.ShowCheckboxesWithoutSelection();
            _helper2 = new RadTreeHelper(treeGrid.TreeView);
            _helper2.ShowCheckboxesWithoutSelection();

            // Settings are read before the lists are filled so the restored Include spaces /
            // Include links checkboxes decide what FillRooms and FillGrids collect.
            ReadSettings();

            SetTextboxValues(true);
            SetFormOpacity();
            FillRooms();
            FillGrids();
            _vd = new List<ViewSheetData>();

            // One pass over all views: non-template plan views go to the view list, 3D views only
            // contribute their names for the uniqueness check.
            foreach (Autodesk.Revit.DB.View v in Views.GetAllViews(_uiapp.ActiveUIDocument.Document))
            {
                if (!v.IsTemplate && v.IsPlanView())
                {
                    _vd.Add(new ViewSheetData(_uiapp, v));
                }
                else if (v.ViewType == ViewType.ThreeD)
                {
                    _existingViews.Add(v.Name);
                }
            }

            // Sorting keeps views of the same type together so the loop below can insert one
            // header per type.
            _vd = _vd.OrderBy(v => v.ViewSortingIndexProperty).ToList();
            cmbViews.BeginUpdate();
            cmbViews.Items.Clear();
            var activeType = string.Empty;
            // A blue header item tagged "---" is added whenever the view type changes; for plans A
            // and B of one type and C of another the list reads header, A, B, header, C.
            foreach (var i in _vd)
            {
                if (!activeType.IsEqualTo(i.ViewType))
                {
                    var celem = new RadListDataItem(Locale._T("View Type:").AddSpace().ConcatWith(i.ViewType));
                    celem.Tag = "---";
                    celem.ForeColor = System.Drawing.Color.Blue;
                    cmbViews.Items.Add(celem);
                    activeType = i.ViewType;
                }
                var elem = new RadListDataItem(i.ViewName, i);
                cmbViews.Items.Add(elem);
            }
            // Handlers are attached after the items are added, so filling the list does not apply
            // a plan view to the section box.
            cmbViews.SelectedIndexChanging += radDropDownList1_SelectedIndexChanging;
            cmbViews.SelectedIndexChanged += cmbViews_SelectedIndexChanged;
            tree.TextBoxFilter.TextChanged += TextBoxFilter_TextChanged;
            treeGrid.TextBoxFilter.TextChanged += GridTextBoxFilter_TextChanged;
            cmbViews.EndUpdate();
            // Sizing depends on the tab that ReadSettings may have restored.
            SetSize();
            _initialized = true;
        }

        private void SectionBoxEditorForm_Load(object sender, EventArgs e)
        {
            Action = SectionBoxCmdEnum.Cancel;
        }

        /// <summary>
        /// Starts every offset at zero, then overwrites the values from the saved JSON when there
        /// is any.
        /// </summary>
        void ReadSettings()
        {
            txtStep.SetText(_pud, 0);
            txtRoomOffset.SetText(_pud, 0);
            txtGridOffset.SetText(_pud, 0);
            string model = Settings.Default.SectionBoxModel;
            if (model.IsNotEmpty())
            {
                var obj = Newtonsoft.Json.JsonConvert.DeserializeObject<UiSectionBoxEditorModel>(model);
                txtStep.SetText(_pud, obj.Step);
                txtRoomOffset.SetText(_pud, obj.RoomOffset);
                txtGridOffset.SetText(_pud, obj.GridOffset);
                // The saved transparency must lie within the track bar's range of 10 to 100, or
                // setting Value throws.
                trackBar.Value = obj.SectionBoxTransparency;
                chkSpaces.Checked = obj.IncludeSpaces;
                chkLinked.Checked = obj.IncludeLinks;
                

                // With a selection present the dialog keeps the tab set in the designer (the
                // manual tab, which holds From Selection); otherwise the last used tab comes back.
                if (!btnFromSelection.Enabled)
                {
                    tabControl1.SelectedIndex = obj.SectionBoxSelectedTab;
                }
            }
        }

        /// <summary>
        /// Stores the current UI state as JSON; only the Close, Apply and Zoom buttons call this,
        /// so closing the window another way does not save.
        /// </summary>
        void SaveSettings()
        {
            var model = new UiSectionBoxEditorModel()
            {
                Step = txtStep.DoubleValue,
                RoomOffset = txtRoomOffset.DoubleValue,
                GridOffset = txtGridOffset.DoubleValue,
                SectionBoxTransparency = trackBar.Value,
                SectionBoxSelectedTab = tabControl1.SelectedIndex,
                IncludeSpaces = chkSpaces.Checked,
                IncludeLinks = chkLinked.Checked
            };
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(model);
            if (json.IsNotEmpty())
            {
                Settings.Default.SectionBoxModel = json;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Refuses to select the "---" header items, so the selection can only land on a real view.
        /// </summary>
        void radDropDownList1_SelectedIndexChanging(object sender, PositionChangingCancelEventArgs e)
        {
            if (cmbViews.Items[e.Position].Tag != null && cmbViews.Items[e.Position].Tag.ToString().Contains("---"))
            {
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Esc also ends up here, because the form's CancelButton is this button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Action = SectionBoxCmdEnum.Cancel;
            SaveSettings();
            Close();
        }

        /// <summary>
        /// Direction codes 1 to 3 are min X, Y, Z and 4 to 6 are max X, Y, Z; Inc buttons add the
        /// step, Dec buttons subtract it.
        /// </summary>
        private void btnMinXInc_Click(object sender, EventArgs e)
        {
            ResizeSectionBox(1, false);
        }

        /// <summary>
        /// Turns the step into a signed delta: a step of 2 gives +2, or -2 when shortening.
        /// </summary>
        void ResizeSectionBox(int direction, bool shorten)
        {
            var delta = txtStep.DoubleValue * (shorten ? -1 : 1);
            ResizeSectionBox(direction, delta);
        }

        private void btnMinXDec_Click(object sender, EventArgs e)
        {
            ResizeSectionBox(1, true);
        }

        private void btnMinYInc_Click(object sender, EventArgs e)
        {
            ResizeSectionBox(2, false);
        }

        private void btnMinYDec_Click(object sender, EventArgs e)
        {
            ResizeSectionBox(2, true);
        }

        private void btnMinZInc_Click(object sender, EventArgs e)
        {
            ResizeSectionBox(3, false);
        }

        private void btnMinZDec_Click(object sender, EventArgs e)
        {
            ResizeSectionBox(3, true);
        }

        private void btnMaxXInc_Click(object sender, EventArgs e)
        {
            ResizeSectionBox(4, false);
        }

        private void btnMaxXDec_Click(object sender, EventArgs e)
        {
            ResizeSectionBox(4, true);
        }

        private void btnMaxYInc_Click(object sender, EventArgs e)
        {
            ResizeSectionBox(5, false);
        }

        private void btnMaxYDec_Click(object sender, EventArgs e)
        {
            ResizeSectionBox(5, true);
        }

        private void btnMaxZInc_Click(object sender, EventArgs e)
        {
            ResizeSectionBox(6, false);
        }

        private void btnMaxZDec_Click(object sender, EventArgs e)
        {
            ResizeSectionBox(6, true);
        }

        private void txtMinZ_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowLevelMenu(e);
        }

        private void txtMinZ_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                ShowLevelMenu(e);
        }

        /// <summary>
        /// A delta of 0 applies the typed value as it stands without stepping it.
        /// </summary>
        private void txtMinX_Validated(object sender, EventArgs e)
        {
            ResizeSectionBox(1, 0);
        }

        private void txtMinY_Validated(object sender, EventArgs e)
        {
            ResizeSectionBox(2, 0);
        }

        private void txtMinZ_Validated(object sender, EventArgs e)
        {
            ResizeSectionBox(3, 0);
        }

        private void txtMaxX_Validated(object sender, EventArgs e)
        {
            ResizeSectionBox(4, 0);
        }

        private void txtMaxY_Validated(object sender, EventArgs e)
        {
            ResizeSectionBox(5, 0);
        }


        private void txtMaxZ_Validated(object sender, EventArgs e)
        {
            ResizeSectionBox(6, 0);
        }

        /// <summary>
        /// Enter applies the typed value at once instead of waiting for validation on leaving the
        /// box.
        /// </summary>
        private void txtMinX_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ResizeSectionBox(1, 0);
            }
        }

        private void txtMinY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ResizeSectionBox(2, 0);
            }
        }

        private void txtMinZ_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ResizeSectionBox(3, 0);
            }
        }

        private void txtMaxX_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ResizeSectionBox(4, 0);
            }
        }

        private void txtMaxY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ResizeSectionBox(5, 0);
            }
        }

        private void txtMaxZ_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ResizeSectionBox(6, 0);
            }
        }

        private void trackBar_Scroll(object sender, EventArgs e)
        {
            SetFormOpacity();
        }

        private void btnFromSelection_Click(object sender, EventArgs e)
        {
            UIDocument uidoc = _uiapp.ActiveUIDocument;
            Autodesk.Revit.UI.Selection.Selection selection = uidoc.Selection;
            BoundingBoxXYZ bb = ViewExtensions.GetSectionBoxElement(_v3);

            // The box comes from the bounding box of the current selection.
            bb = Selection.GetBoundingBox(selection, null, _doc);

            // Refuses a missing box, any axis of zero size, or infinite extents, which cannot form
            // a usable section box.
            if (bb is null || bb.DX.EQ(0) || bb.DY.EQ(0) || bb.DZ.EQ(0) || double.IsInfinity(bb.DX) || double.IsInfinity(bb.DY) || double.IsInfinity(bb.DZ))
            {
                MessageBox.Show(this, "Bounding box can not be obtained!");
                return;
            }

            // A zero translation makes Min and Max model coordinates, matching how
            // SetTextboxValues(false) shows them.
            bb.Transform = XyzExtensions.GetTranslationTransform(XYZ.Zero);
            // Written once, the view refreshed, then written again with Enabled set.
            _v3.SetSectionBoxElement(bb);
            uidoc.RefreshActiveView();
            bb.Enabled = true;
            _v3.SetSectionBoxElement(bb);
            RefreshSectionBox();
            _bBox = _v3.GetSectionBoxElement();
            SetTextboxValues(false);
            uidoc.Application.RefreshViews();
            // Disabled after use until the dialog is reopened.
            btnFromSelection.Enabled = false;
        }



        private void cmbFloor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the rooms whose level name equals the chosen floor, ordered by name.
            _rd2 = _rd.Where(r => cmbFloor.Text == r.Level).OrderBy(r => r.Name).ToList();
            cmbRoom.BeginUpdate();
            cmbRoom.DataSource = _rd2;
            cmbRoom.DisplayMember = "Name";
            cmbRoom.EndUpdate();
        }

        private void cmbViews_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Header items carry no ViewSheetData, so they end the handler here.
            var vd = cmbViews.SelectedItem.Value as ViewSheetData;
            if (vd == null)
                return;

            if (vd.ViewObj is ViewPlan v)
            {
                // Plans without an associated level give no elevations to work from and are
                // ignored.
                var l = v.GenLevel;
                if (l == null)
                    return;

                var planViewRange = v.GetViewRange();

                // Top of the box is the top clip plane; the other end is the bottom clip plane for
                // ceiling plans and the view depth plane for all other plans.
                var elevationLevelPrimary = l.Elevation + planViewRange.GetOffset(PlanViewPlane.TopClipPlane);
                var elevationLevelSecondary = default(double);
                if (v.ViewType == ViewType.CeilingPlan)
                {
                    elevationLevelSecondary = l.Elevation + planViewRange.GetOffset(PlanViewPlane.BottomClipPlane);
                }
                else
                {
                    elevationLevelSecondary = l.Elevation + planViewRange.GetOffset(PlanViewPlane.ViewDepthPlane);
                }

                var cropBox = v.CropBox;
                // X and Y come from the bounding box of the elements in the plan view; the Z of 0
                // and 100 is replaced just below.
                var viewBb = Selection.GetBoundingBox(v.Elements(), null);
                cropBox.Min = new XYZ(viewBb.Min.X, viewBb.Min.Y, 0);
                cropBox.Max = new XYZ(viewBb.Max.X, viewBb.Max.Y, 100);

                // The lower of the two elevations becomes min Z, whatever the plane order; level
                // at 10, top at +4 and depth at -1 gives Z from 9 to 14.
                var newMin = new XYZ(cropBox.Min.X, cropBox.Min.Y, elevationLevelPrimary < elevationLevelSecondary ? elevationLevelPrimary : elevationLevelSecondary);
                var newMax = new XYZ(cropBox.Max.X, cropBox.Max.Y, elevationLevelPrimary < elevationLevelSecondary ? elevationLevelSecondary : elevationLevelPrimary);
                cropBox.Min = newMin;
                cropBox.Max = newMax;

                cropBox.Transform = XyzExtensions.GetTranslationTransform(XYZ.Zero);
                _v3.SetSectionBoxElement(cropBox);
                RefreshSectionBox();
                cropBox.Enabled = true;
                _bBox = _v3.GetSectionBoxElement();
                SetTextboxValues(false);
            }
        }

        /// <summary>
        /// Builds the union of the bounding boxes of all checked rooms and spaces, grows it by the
        /// room offset and applies it; with nothing checked the section box is left alone.
        /// </summary>
        private void butRoom_Click(object sender, EventArgs e)
        {
            _newViewName = string.Empty;
            BoundingBoxXYZ value = null;
            double minX = 0;
            double minY = 0;
            double minZ = 0;
            double maxX = 0;
            double maxY = 0;
            double maxZ = 0;
            foreach (var treeNode in tree.TreeView.CheckedNodes)
            {
                if (treeNode.Value != null)
                {
                    RoomData rd = treeNode.Value as RoomData;
                    if (rd != null)
                    {
                        _newViewName = rd.RvtRoom.GetRoomDescription();
                        // The first box seeds the extremes so the running min/max are not pulled
                        // toward zero; boxes spanning X 0–5 and 3–8 give 0–8.
                        if (value == null)
                        {
                            value = rd.GetBoundingBox(_uiapp);
                            minX = value.Min.X;
                            minY = value.Min.Y;
                            minZ = value.Min.Z;
                            maxX = value.Max.X;
                            maxY = value.Max.Y;
                            maxZ = value.Max.Z;
                        }
                        else
                        {
                            BoundingBoxXYZ bb2 = rd.GetBoundingBox(_uiapp);


                            minX = Math.Min(minX, bb2.Min.X);
                            minY = Math.Min(minY, bb2.Min.Y);
                            minZ = Math.Min(minZ, bb2.Min.Z);
                            maxX = Math.Max(maxX, bb2.Max.X);
                            maxY = Math.Max(maxY, bb2.Max.Y);
                            maxZ = Math.Max(maxZ, bb2.Max.Z);

                        }
                    }
                }
            }

            if (value != null)
            {
                value.Min = new XYZ(minX, minY, minZ);
                value.Max = new XYZ(maxX, maxY, maxZ);
                var roomOffset = txtRoomOffset.DoubleValue;
                // The offset grows all six sides equally; an offset of 1 turns X 0–8 into -1–9.
                if (roomOffset != 0)
                {
                    var sub = new XYZ(roomOffset, roomOffset, roomOffset);
                    value.Min = value.Min.Subtract(sub);
                    value.Max = value.Max.Add(sub);
                }

                _v3.SetSectionBoxElement(value);
                RefreshSectionBox();
                _bBox = _v3.GetSectionBoxElement();
                value.Enabled = true;
                _bBox = _v3.GetSectionBoxElement();
                SetTextboxValues(false);
                // Lets pending UI messages run so the form repaints after the view update.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Same union as butRoom_Click but over checked grids, with a different Z range and
        /// padding.
        /// </summary>
        private void butGrid_Click(object sender, EventArgs e)
        {
            _newViewName = string.Empty;
            BoundingBoxXYZ value = null;
            double minX = 0;
            double minY = 0;
            double minZ = 0;
            double maxX = 0;
            double maxY = 0;
            double maxZ = 0;
            foreach (var treeNode in treeGrid.TreeView.CheckedNodes)
            {
                if (treeNode.Value != null)
                {
                    GridModel gd = treeNode.Value as GridModel;
                    if (gd != null)
                    {
                        _newViewName = "Grid " + gd.Name;
                        if (value == null)
                        {
                            value = gd.GetBoundingBox(_uiapp);
                            minX = value.Min.X;
                            minY = value.Min.Y;
                            minZ = value.Min.Z;
                            maxX = value.Max.X;
                            maxY = value.Max.Y;
                            maxZ = value.Max.Z;
                        }
                        else
                        {
                            BoundingBoxXYZ bb2 = gd.GetBoundingBox(_uiapp);


                            minX = Math.Min(minX, bb2.Min.X);
                            minY = Math.Min(minY, bb2.Min.Y);
                            minZ = Math.Min(minZ, bb2.Min.Z);
                            maxX = Math.Max(maxX, bb2.Max.X);
                            maxY = Math.Max(maxY, bb2.Max.Y);
                            maxZ = Math.Max(maxZ, bb2.Max.Z);

                        }
                    }
                }
            }

            if (value != null)
            {
                // X and Y are padded by 2 on each side, and Z spans the lowest to highest level
                // rather than the grids' own heights.
                value.Min = new XYZ(minX - 2, minY - 2, _minZ);
                value.Max = new XYZ(maxX + 2, maxY + 2, _maxZ);
                var gridOffset = txtGridOffset.DoubleValue;
                if (gridOffset != 0)
                {
                    var sub = new XYZ(gridOffset, gridOffset, gridOffset);
                    value.Min = value.Min.Subtract(sub);
                    value.Max = value.Max.Add(sub);
                }
                

                _v3.SetSectionBoxElement(value);
                RefreshSectionBox();
                value.Enabled = true;
                _bBox = _v3.GetSectionBoxElement();
                SetTextboxValues(false);
            }
        }

        private void SectionBoxEditorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _pud.Cleanup();
        }

        /// <summary>
        /// Only user changes after construction rebuild the lists.
        /// </summary>
        private void chkSpaces_CheckedChanged(object sender, EventArgs e)
        {
            if (_initialized)
                FillRooms();
        }

        /// <summary>
        /// Linked files affect both rooms and grids, so both lists are rebuilt.
        /// </summary>
        private void chkLinked_CheckedChanged(object sender, EventArgs e)
        {
            if (_initialized)
            {
                FillRooms();
                FillGrids();
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSize();
        }

        private void TextBoxFilter_TextChanged(object sender, EventArgs e)
        {
            FilterRooms();
        }

        private void GridTextBoxFilter_TextChanged(object sender, EventArgs e)
        {
            FilterGrids();
        }

        /// <summary>
        /// Collects host grids, plus linked grids when Include links is checked, and records the
        /// elevation range of host levels for grid boxes.
        /// </summary>
        private void FillGrids()
        {
            var grids = Selection.GetFromModel(_doc, BuiltInCategory.OST_Grids);
            var levels = Selection.GetFromModel(_doc, BuiltInCategory.OST_Levels);
            foreach (var a in levels)
            {
                if (a is Level l)
                {
                    if (l.Elevation < _minZ)
                    {
                        _minZ = l.Elevation;
                    }

                    if (l.Elevation > _maxZ)
                    {
                        _maxZ = l.Elevation;
                    }
                }
            }

            
            if (chkLinked.Checked)
            {
                grids.AddRange(Selection.GetFromLinks(_doc, BuiltInCategory.OST_Grids));
                
            }

            // The list is rebuilt from scratch; grids whose model has no element or no name are
            // left out.
            _gd.Clear();
            foreach (var i in grids)
            {
                var gm = new GridModel(i);
                if (gm != null && gm.RvtElement != null && gm.Name != null)
                    _gd.Add(gm);
            }
            
            FilterGrids();
        }

        /// <summary>
        /// Gathers host rooms, optional spaces, and the same from linked files per the checkboxes,
        /// keeps only placed ones, then rebuilds the floor list and the tree.
        /// </summary>
        private void FillRooms()
        {
            List<Element> all = Selection.GetFromModel(_doc, BuiltInCategory.OST_Rooms);
            if (chkSpaces.Checked)
                all.AddRange(Selection.GetFromModel(_doc, BuiltInCategory.OST_MEPSpaces));
            if (chkLinked.Checked)
            {
                all.AddRange(Selection.GetFromLinks(_doc, BuiltInCategory.OST_Rooms));
                if (chkSpaces.Checked)
                    all.AddRange(Selection.GetFromLinks(_doc, BuiltInCategory.OST_MEPSpaces));
            }
            
            _rd.Clear();
            foreach (var r in all)
            {
                // Elements that are neither rooms nor spaces are skipped.
                if (r is Room r1)
                {
                    RoomData rd = new RoomData(r1);
                    if (!rd.IsUnplacedRoom)
                        _rd.Add(rd);
                }
                if (r is Space r2)
                {
                    RoomData rd = new RoomData(r2);
                    if (!rd.IsUnplacedRoom)
                        _rd.Add(rd);
                }
            }

            cmbFloor.BeginUpdate();
            // One floor entry per distinct level name of the collected rooms.
            cmbFloor.DataSource = _rd.Select(r => r.Level).Distinct().ToList();
            cmbFloor.EndUpdate();
            // Without any floor the room combo is emptied explicitly.
            if (cmbFloor.Items.Count == 0)
            {
                cmbRoom.DataSource = null;
            }
            FilterRooms();
        }

        /// <summary>
        /// Matches the filter text case-insensitively against description, file name and level,
        /// orders by room number with NaturalSortComparer, and rebuilds the tree from that list.
        /// </summary>
        private void FilterRooms()
        {
            var filter = tree.TextBoxFilter.Text;
            if (filter.IsNotEmpty())
            {
                _filteredRD = _rd
                    .Where(r => r.Description.ContainsIgnoreCase(filter)
                                || r.FileName.ContainsIgnoreCase(filter)
                                || r.Level.ContainsIgnoreCase(filter))
                    .OrderBy(r => r.Number, new NaturalSortComparer<string>(true)).ToList();
            }
            else
            {
                _filteredRD = 
                    _rd.OrderBy(r => r.Number, new NaturalSortComparer<string>(true)).ToList();
            }


            using (tree.TreeView.DeferRefresh())
            {
                tree.TreeView.BeginUpdate();
                // The helper is reset before adding nodes, so the tree shows only the current
                // filtered list; file name, level and category travel with each node.
                _helper.Init();
                int cFilteredRd = _filteredRD.Count;
                for (int i = 0; i < cFilteredRd; i++)
                {
                    RoomData d = _filteredRD[i];
                    _helper.AddNewNode(d.Description, d, true, false,d.FileName,d.Level,d.Category);
                }

                _helper.SortAndUpdateCount(false);
                tree.TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Matches the filter text case-insensitively against the grid name and rebuilds the grid
        /// tree.
        /// </summary>
        private void FilterGrids()
        {
            var filter = treeGrid.TextBoxFilter.Text;
            if (filter.IsNotEmpty())
            {
                // With a filter the matches are ordered by the default string comparer; without
                // one the NaturalSortComparer is used.
                _filteredGD = _gd
                    .Where(g => g.Name.ContainsIgnoreCase(filter))
                    .OrderBy(g => g.Name).ToList();
            }
            else
            {
                _filteredGD =
                    _gd.OrderBy(g => g.Name.ToString(), new NaturalSortComparer<string>(true)).ToList();
            }


            using (treeGrid.TreeView.DeferRefresh())
            {
                treeGrid.TreeView.BeginUpdate();
                _helper2.Init();
                int cFilteredRd = _filteredGD.Count;
                for (int i = 0; i < cFilteredRd; i++)
                {
                    var d = _filteredGD[i];
                    _helper2.AddNewNode(d.Name, d, true, false,d.FileName);
                }

                _helper2.SortAndUpdateCount(false);
                treeGrid.TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// With addTransform the translation origin is added to each coordinate, giving model
        /// values: Min.X 5 with origin X 10 shows 15; without it Min and Max are shown as they are,
        /// which fits boxes this form wrote with zero translation.
        /// </summary>
        void SetTextboxValues(bool addTransform)
        {
            if (addTransform)
            {
                SetValue(txtMinX, _bBox.Min[0] + _bBox.Transform.Origin[0]);
                SetValue(txtMinY, _bBox.Min[1] + _bBox.Transform.Origin[1]);
                SetValue(txtMinZ, _bBox.Min[2] + _bBox.Transform.Origin[2]);
                SetValue(txtMaxX, _bBox.Max[0] + _bBox.Transform.Origin[0]);
                SetValue(txtMaxY, _bBox.Max[1] + _bBox.Transform.Origin[1]);
                SetValue(txtMaxZ, _bBox.Max[2] + _bBox.Transform.Origin[2]);
            }
            else
            {
                SetValue(txtMinX, _bBox.Min[0]);
                SetValue(txtMinY, _bBox.Min[1]);
                SetValue(txtMinZ, _bBox.Min[2]);
                SetValue(txtMaxX, _bBox.Max[0]);
                SetValue(txtMaxY, _bBox.Max[1]);
                SetValue(txtMaxZ, _bBox.Max[2]);
            }
        }

        void SetValue(UnitTextBoxX txt, double d)
        {
            txt.SetText(_pud, d);
        }

        /// <summary>
        /// Applies one side of the box from its text box: reads the current box in model
        /// coordinates, steps the chosen text box by delta, copies it into min or max and writes
        /// the box back with zero translation.
        /// </summary>
        void ResizeSectionBox(int direction, double delta)
        {
            var newBb = _v3.GetSectionBoxElement();
            newBb.Enabled = true;
            var min = newBb.Min + newBb.Transform.Origin;
            var max = newBb.Max + newBb.Transform.Origin;
            switch (direction)
            {
                case 1: // min x
                    {
                        var minX = txtMinX.DoubleValue;
                        var maxX = txtMaxX.DoubleValue;
                        // A side is changed only while the text boxes still show min below max;
                        // otherwise the box is rewritten unchanged.
                        if (minX < maxX)
                        {
                            // IncreaseTextBoxValue refuses a step that would cross the opposite
                            // side, so the value read back on the next line may be the old one.
                            IncreaseTextBoxValue(txtMinX, txtMaxX, true, delta);
                            min = new XYZ(txtMinX.DoubleValue, min.Y, min.Z);
                        }

                        break;
                    }

                case 2: // min y
                    {
                        var minY = txtMinY.DoubleValue;
                        var maxY = txtMaxY.DoubleValue;
                        if (minY < maxY)
                        {
                            IncreaseTextBoxValue(txtMinY, txtMaxY, true, delta);
                            min = new XYZ(min.X, txtMinY.DoubleValue, min.Z);
                        }

                        break;
                    }

                case 3: // min z
                    {
                        var minZ = txtMinZ.DoubleValue;
                        var maxZ = txtMaxZ.DoubleValue;
                        if (minZ < maxZ)
                        {
                            IncreaseTextBoxValue(txtMinZ, txtMaxZ, true, delta);
                            min = new XYZ(min.X, min.Y, txtMinZ.DoubleValue);
                        }

                        break;
                    }

                case 4: // max x
                    {
                        var minX = txtMinX.DoubleValue;
                        var maxX = txtMaxX.DoubleValue;
                        if (minX < maxX)
                        {
                            IncreaseTextBoxValue(txtMaxX, txtMinX, false, delta);
                            max = new XYZ(txtMaxX.DoubleValue, max.Y, max.Z);
                        }

                        break;
                    }

                case 5: // max y
                    {
                        var minY = txtMinY.DoubleValue;
                        var maxY = txtMaxY.DoubleValue;
                        if (minY < maxY)
                        {
                            IncreaseTextBoxValue(txtMaxY, txtMinY, false, delta);
                            max = new XYZ(max.X, txtMaxY.DoubleValue, max.Z);
                        }

                        break;
                    }

                case 6: // max z
                    {
                        var minZ = txtMinZ.DoubleValue;
                        var maxZ = txtMaxZ.DoubleValue;
                        if (minZ < maxZ)
                        {
                            IncreaseTextBoxValue(txtMaxZ, txtMinZ, false, delta);
                            max = new XYZ(max.X, max.Y, txtMaxZ.DoubleValue);
                        }

                        break;
                    }
            }

            newBb.Min = min;
            newBb.Max = max;
            // From here on the stored box has no translation, so later reads need no origin
            // correction.
            newBb.Transform = XyzExtensions.GetTranslationTransform(XYZ.Zero);
            // Written and redrawn twice, then read back so _bBox matches what the view holds.
            _v3.SetSectionBoxElement(newBb);
            RefreshSectionBox();
            _v3.SetSectionBoxElement(newBb);
            RefreshSectionBox();
            _bBox = _v3.GetSectionBoxElement();
        }

        /// <summary>
        /// Writes txt + delta in display units unless the result would pass the opposite side: with
        /// min X 2, max X 5 and delta 4 the candidate 6 exceeds 5 and the text stays 2.
        /// </summary>
        void IncreaseTextBoxValue(UnitTextBoxX txt, UnitTextBoxX txt2, bool minValue, double delta)
        {

            var value = _pud.ConvertLengthFromAPI(txt.DoubleValue + delta);
            var ovalue = _pud.ConvertLengthFromAPI(txt2.DoubleValue);
            if ((minValue && value > ovalue) || (!minValue && value < ovalue))
                return;
            txt.Text = value.ToString();
        }

        void ShowLevelMenu(MouseEventArgs e)
        {

        }

        void ResetSectionBox()
        {
            BoundingBoxXYZ bb = new BoundingBoxXYZ();
            bb.Min = new XYZ(0, 0, 0);
            bb.Max = new XYZ(1, 1, 1);
            _v3.SetSectionBoxElement(bb);
        }

        /// <summary>
        /// Finds the section box element whose id matches _sectinBoxId and redraws it, stopping at
        /// the first match.
        /// </summary>
        private void RefreshSectionBox()
        {
            FilteredElementCollector c = new FilteredElementCollector(_doc).OfCategory(BuiltInCategory.OST_SectionBox);
            if (_sectinBoxId >= 0)
                foreach (var item in c)
                {
                    if (item.Id.IntegerValueEx() == _sectinBoxId)
                    {
                        item.UpdateGraphics(_doc);
                        return;
                    }
                }
        }

        void SetFormOpacity()
        {
            // Maps the track bar range 10–100 to opacity 0.1–1.0; 55 gives 0.55.
            Opacity = trackBar.Value / 100.0;
        }

        void SetSize()
        {
            // Indexes 1 and 2 are the Room/Space and Grids tabs, whose trees get the taller 600
            // size; the other tabs use 347, both scaled for DPI.
            if (tabControl1.SelectedIndex == 1 || tabControl1.SelectedIndex == 2)
            {
                Size = new Size(UiExtensions.ScaleForm(398), UiExtensions.ScaleForm(600));
            }
            else
            {
                Size = new Size(UiExtensions.ScaleForm(398), UiExtensions.ScaleForm(347));
            }
        }

        private void Create3dViewBt_Click(object sender, EventArgs e)
        {

            string viewNameToCreate = _newViewName;
            // The prompt is prefilled with the name suggested by the last room or grid box.
            DialogResult dr = InputBox.Show("Create 3D View", "Specify new 3D view name:", "Create", "Cancel",
                ref viewNameToCreate, this);
            if (dr == DialogResult.Cancel)
                return;

            // A SubTransaction can only start inside a transaction already open on the document.
            using (SubTransaction trans = new SubTransaction(_doc))
            {
                trans.Start();
                ElementId newViewId = _uiapp.ActiveUIDocument.ActiveGraphicalView.Duplicate(ViewDuplicateOption
                    .WithDetailing);
                View3D new3dView = _doc.GetElement(newViewId) as View3D;

                string uniqueViewName = viewNameToCreate;
                int postPendIndex = 2;
                // Tries "Name", then "Name 2", "Name 3" and so on up to "Name 999", compared
                // case-insensitively; past that a GUID is used as the name.
                while (_existingViews.Contains(uniqueViewName, StringComparer.InvariantCultureIgnoreCase))
                {
                    uniqueViewName = $"{viewNameToCreate} {postPendIndex}";
                    postPendIndex++;
                    if (postPendIndex > 1000)
                    {
                        uniqueViewName = Guid.NewGuid().ToString();
                        break;
                    }
                }

                _existingViews.Add(uniqueViewName);
                new3dView.SetViewName(uniqueViewName);
                // The copy gets the orientation of the edited view.
                new3dView.SetOrientation(_v3.GetOrientation());
                NewViewsCreated = true;
                trans.Commit();
            }

            _newViewName = string.Empty;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // On the Room/Space or Grids tab the checked items are applied once more before
            // closing, so checking items without pressing the tab's button still takes effect.
            if (tabControl1.SelectedIndex == 1)
            {
               butRoom_Click(null, null);
            }
            if (tabControl1.SelectedIndex == 2)
            {
                butGrid_Click(null, null);
            }

            Action = SectionBoxCmdEnum.Apply;

            SaveSettings();
            Close();
        }

        private void btnZoom_Click(object sender, EventArgs e)
        {
            // Tells the caller to zoom; the settings are saved just as on Apply and Close.
            Action = SectionBoxCmdEnum.Zoom;
            SaveSettings();
            Close();
        }
    }
}
