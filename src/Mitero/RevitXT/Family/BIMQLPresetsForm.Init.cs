/*
 * Constructs the preset dialog: DPI fixes wrap the designer setup, controls and title are
 * localized from their Tag text, and the tree gets a theme plus a helper that shows checkboxes
 * without selection.
 */
using System.Collections.Generic;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.RevitXT.Family.Controllers;
using Mitero.RevitXT.Family.Models;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.Family
{
    internal partial class BIMQLPresetsForm
    {
        #region Constructors
        public BIMQLPresetsForm()
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            // Created here because btnOK_Click only appends to it and never creates it.
            Selected = new List<string>();
            ControlLocalizator.Localize(this);
            Text = Locale._T(Tag.ToString());
            TelerikUtilities.SetTheme(tree.TreeView);
            _helper = new RadTreeHelper(tree.TreeView);
            _helper.ShowCheckboxesWithoutSelection();
        }
        #endregion
    }
}
