/*
 * Shows the controller's items as a checkable, filterable tree. The constructor builds and
 * localizes the controls, and Load fills the tree, so Controller must be assigned before the form
 * is shown.
 */
using System;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.WPF.QTO.Controllers;
using Mitero.RevitXT.WPF.QTO.Models;
using Telerik.WinControls.UI;
using Keys = System.Windows.Forms.Keys;

namespace Mitero.RevitXT.WPF.QTO;

public partial class QtoForm : Form
{
    private RadTreeHelper _helper;

    public QtoForm()
    {
        // The scaling fix runs before the controls exist, and DPI scaling runs after
        // InitializeComponent so it applies to them.
        WindowHandle.FixDisplayScaling(this);
        InitializeComponent();
        WindowHandle.ScaleByDpi(this);

        ControlLocalizator.Localize(this);
        Text = Locale._T(Tag.ToString());

        TelerikUtilities.SetTheme(tree.TreeView);
        _helper = new RadTreeHelper(tree.TreeView);
        _helper.ShowCheckboxesWithoutSelection();
    }

    internal QtoController Controller { get; set; }

    private void QtoForm_Load(object sender, EventArgs e)
    {
        // Nodes are added while refresh is deferred and updates are suspended, then sorted and
        // counted once at the end instead of after each node.
        using (tree.TreeView.DeferRefresh())
        {
            tree.TreeView.BeginUpdate();
            _helper.Init();

            for (int i = 0, count = Controller.ModelElements.Count; i < count; i++)
            {
                var model = Controller.ModelElements[i];
                _helper.AddNewNode(model.Name, model, false, false);
            }

            _helper.SortAndUpdateCount();
            tree.TreeView.EndUpdate();
        }

    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        Close();
    }
}
