/*
 * Lets the user pick placed rooms and MEP spaces in a checkbox tree and returns their Revit
 * elements in SelectedElements when OK is pressed. The constructor loads the data once through
 * FillData, which wraps each placed element in a RoomData and hands over to FilterData. FilterData
 * rebuilds the tree from the filter text each time that text changes, and checks again the nodes
 * whose RoomData was checked before the rebuild. OK is enabled only while at least one node is
 * checked. The handlers attached in the constructor are detached when the form closes.
 */
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Analysis;
using Mitero.RevitXT.Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.View
{
    public partial class RoomViewsSelectionForm : System.Windows.Forms.Form
    {
        private RadTreeHelper _helper;
        private UIApplication _uiapp;
        private Autodesk.Revit.DB.Document _doc;

        /// <summary>
        /// The part of _rd that is shown at the moment, sorted by Number. Every FilterData call
        /// replaces it.
        /// </summary>
        private List<RoomData> _filteredRD;

        /// <summary>
        /// Only btnOK_Click fills this list, and it appends without clearing, so it stays empty
        /// when the dialog is cancelled.
        /// </summary>
        public List<Autodesk.Revit.DB.Element> SelectedElements { get; set; }

        #region FormMethod

        /// <summary>
        /// Holds every placed room and space. Only FillData clears and refills it; filtering reads
        /// it and never changes it.
        /// </summary>
        private List<RoomData> _rd = new List<RoomData>();

        public RoomViewsSelectionForm(UIApplication uiapp)
        {
            WindowHandle.FixDisplayScaling(this);

            InitializeComponent();
            WindowHandle.ScaleByDpi(this);

            _uiapp = uiapp;
            _doc = uiapp.ActiveUIDocument.Document;

            SelectedElements = new List<Autodesk.Revit.DB.Element>();

            ControlLocalizator.Localize(this);
            // Tag holds the untranslated title set in the designer, and that title is passed to
            // Locale._T to get the caption.
            this.Text = Locale._T(Tag.ToString());

            TelerikUtilities.SetTheme(tree.TreeView);

            // helper
            _helper = new RadTreeHelper(tree.TreeView);
            _helper.ShowCheckboxesWithoutSelection();

            // Runs before the handlers below are attached, so the first fill raises neither of
            // them; FilterData sets btnOK.Enabled itself.
            FillData();

            // event
            tree.TextBoxFilter.TextChanged += TextBoxFilter_TextChanged;
            tree.TreeView.NodeCheckedChanged += TreeView_NodeCheckedChanged;
        }

        #endregion

        #region UI Event Methods

        private void btnOK_Click(System.Object sender, System.EventArgs e)
        {
            var checkednodes = tree.TreeView.CheckedNodes;

            // Only checked nodes whose Value is a RoomData add an element; nodes without one are
            // skipped.
            foreach (var node in checkednodes)
            {
                if (node.Value != null)
                {
                    var room = node.Value as RoomData;

                    if (room != null)
                        SelectedElements.Add(room.RvtElement);
                }
            }

            // btnOK's DialogResult is OK in the designer, so the caller sees OK after this Close.
            Close();
        }

        private void TextBoxFilter_TextChanged(object sender, System.EventArgs e)
        {
            FilterData();
        }

        private void TreeView_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            btnOK.Enabled = tree.TreeView.CheckedNodes.Count > 0;
        }

        #endregion

        #region Application Methods

        /// <summary>
        /// 트리의 데이터를 다시 채움
        /// </summary>
        private void FillData()
        {
            // document element
            var roomelements = new List<Autodesk.Revit.DB.Element>();            
            // This result replaces the empty list created above; the later AddRange calls append
            // model spaces and the rooms and spaces from GetFromLinks.
            roomelements = Selection.GetFromModel(_doc, Autodesk.Revit.DB.BuiltInCategory.OST_Rooms);
            roomelements.AddRange(Selection.GetFromModel(_doc, Autodesk.Revit.DB.BuiltInCategory.OST_MEPSpaces));


            // link internal element
            roomelements.AddRange(Selection.GetFromLinks(_doc, Autodesk.Revit.DB.BuiltInCategory.OST_Rooms));
            roomelements.AddRange(Selection.GetFromLinks(_doc, Autodesk.Revit.DB.BuiltInCategory.OST_MEPSpaces));

            _rd.Clear();

            foreach (var element in roomelements)
            {
                // Each element is tried both as a Room and as a Space. Unplaced ones
                // (IsUnplacedRoom) are dropped in either case.
                var room = element as Autodesk.Revit.DB.Architecture.Room;

                if (room != null)
                {
                    RoomData rd = new RoomData(room);

                    if (!rd.IsUnplacedRoom)
                        _rd.Add(rd);
                }

                var space = element as Autodesk.Revit.DB.Mechanical.Space;

                if(space !=null)
                {
                    RoomData rd = new RoomData(space);

                    if (!rd.IsUnplacedRoom)
                        _rd.Add(rd);
                }
            }

            FilterData();
        }

        private void FilterData()
        {
            string filter = tree.TextBoxFilter.Text;

            // The filter matches Description, FileName or Level, ignoring case; Number is only
            // used for ordering.
            if (filter.IsNotEmpty())
                _filteredRD = _rd.Where(r => r.Description.ContainsIgnoreCase(filter) ||
                                          r.FileName.ContainsIgnoreCase(filter) ||
                                          r.Level.ContainsIgnoreCase(filter)
                                          )
                                   .OrderBy(r => r.Number, new NaturalSortComparer<string>(true)).ToList();
            else
                _filteredRD = _rd.OrderBy(r => r.Number, new NaturalSortComparer<string>(true)).ToList();


            // Takes the checked RoomData objects before _helper.Init clears the tree. The same
            // instances from _rd are added again, so the set finds them even by reference. A room
            // hidden by the filter is not in CheckedNodes at the next rebuild, so its check is
            // lost.
            var previouslyChecked = new HashSet<object>(tree.TreeView.CheckedNodes.Select(n => n.Value).OfType<RoomData>());

            using(tree.TreeView.DeferRefresh())
            {
                tree.TreeView.BeginUpdate();
                _helper.Init();

                for (int i = 0, length = _filteredRD.Count; i < length; i++)
                {
                    RoomData rd = _filteredRD[i];

                    _helper.AddNewNode(rd.Description, rd, true, false,
                        rd.FileName, rd.Level, rd.Category);
                }

                _helper.SortAndUpdateCount(false);
                tree.TreeView.EndUpdate();

                // Runs after EndUpdate, once the new nodes exist. Checks are restored only on
                // nodes that survived the filter.
                RestoreChecked(tree.TreeView.Nodes, previouslyChecked);
            }

            // Recomputed here because the rebuild and the restore may change which nodes are
            // checked.
            btnOK.Enabled = tree.TreeView.CheckedNodes.Count > 0;
        }

        /// <summary>
        /// Walks every level of the tree recursively and checks any node whose Value is in the set.
        /// </summary>
        private static void RestoreChecked(RadTreeNodeCollection nodes, HashSet<object> values)
        {
            foreach (var node in nodes)
            {
                if (node.Value != null && values.Contains(node.Value))
                    node.Checked = true;

                RestoreChecked(node.Nodes, values);
            }
        }
        #endregion

        /// <summary>
        /// Detaches the handlers attached in the constructor.
        /// </summary>
        private void RoomViewsSelectionForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            tree.TextBoxFilter.TextChanged -= TextBoxFilter_TextChanged;
            tree.TreeView.NodeCheckedChanged -= TreeView_NodeCheckedChanged;
        }
    }
}
