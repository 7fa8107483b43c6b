/*
 * Builds the cleanup dialog: DPI fixes wrap the designer setup, controls and title are localized
 * from their Tag text, and the tree is themed and given checkboxes with multi-selection. The
 * filter and check handlers subscribed here are removed again in FormClosed.
 */
using System.Windows.Forms;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.RevitXT.Family.Controllers;
using Mitero.RevitXT.Family.Models;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.Family
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public partial class CleanupForm
    {
        #region [Constructors]
        public CleanupForm()
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            Text = Locale._T(Tag.ToString());
            TelerikUtilities.SetTheme(tree.TreeView);
            _helper = new RadTreeHelper(tree.TreeView);
            _helper.ShowCheckboxesWithMultiSelection();
            // Any change to the filter text rebuilds the tree through FilterData.
            tree.TextBoxFilter.TextChanged += TextBoxFilter_TextChanged;
            // Keeps the Purge button's enabled state in step with the number of checked nodes.
            tree.TreeView.NodeCheckedChanged += TreeView_NodeCheckedChanged;
        }
        #endregion
    }
}
