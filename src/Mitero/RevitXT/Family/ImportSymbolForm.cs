/*
 * Lists family type descriptions in a checked list and, when OK is clicked, loads each checked
 * type into the document with the load options passed in by the caller. The constructor fills the
 * list in the same order as the families list. That lets the OK handler map each checked index
 * straight back to its ImportFamilyData entry.
 */
namespace Mitero.RevitXT.Family;

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Mitero.Library;
using Mitero.RevitXT.Library.Data;
using Form = System.Windows.Forms.Form;

/// <summary>
///     Dialog for choosing the types of families with a type catalog, and loading the checked ones
///     (absent from the sources, written from ImportForm).
/// </summary>
public class ImportSymbolForm : Form
{
    private readonly Document _doc;
    private readonly List<ImportFamilyData> _families;
    private readonly IFamilyLoadOptions _loadOptions;

    private CheckedListBox lstTypes;
    private Button btnOK;
    private Button btnCancel;

    public ImportSymbolForm(Document doc, List<ImportFamilyData> families, IFamilyLoadOptions loadOptions)
    {
        WindowHandle.FixDisplayScaling(this);
        InitializeComponent();
        WindowHandle.ScaleByDpi(this);
        ControlLocalizator.Localize(this);
        // Tag holds the untranslated title, which InitializeComponent sets, so this line must come
        // after that call.
        Text = Locale._T(Tag.ToString());

        _doc = doc;
        _families = families;
        _loadOptions = loadOptions;

        foreach (var family in _families)
            lstTypes.Items.Add(family.FamilyDescription);
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        // CheckedIndices are list positions, which are valid indexes into _families only while the
        // list items keep the constructor's order.
        foreach (int i in lstTypes.CheckedIndices)
        {
            var family = _families[i];
            // The loaded symbol and the call's return value are not used.
            _doc.LoadFamilySymbol(family.FamilyPath, family.FamilyType, _loadOptions, out FamilySymbol _);
        }
    }

    private void InitializeComponent()
    {
        lstTypes = new CheckedListBox();
        btnOK = new Button();
        btnCancel = new Button();
        SuspendLayout();

        lstTypes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        lstTypes.CheckOnClick = true;
        lstTypes.Location = new System.Drawing.Point(12, 12);
        lstTypes.Name = "lstTypes";
        lstTypes.Size = new System.Drawing.Size(360, 304);
        lstTypes.TabIndex = 0;

        btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOK.DialogResult = DialogResult.OK;
        btnOK.Location = new System.Drawing.Point(216, 326);
        btnOK.Name = "btnOK";
        btnOK.Size = new System.Drawing.Size(75, 23);
        btnOK.TabIndex = 1;
        btnOK.Tag = "OK";
        btnOK.Text = "OK";
        btnOK.Click += btnOK_Click;

        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new System.Drawing.Point(297, 326);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(75, 23);
        btnCancel.TabIndex = 2;
        btnCancel.Tag = "Cancel";
        btnCancel.Text = "Cancel";

        AcceptButton = btnOK;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(384, 361);
        Controls.Add(lstTypes);
        Controls.Add(btnOK);
        Controls.Add(btnCancel);
        MinimizeBox = false;
        Name = "ImportSymbolForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Tag = "Select family types";
        Text = "Select family types";
        ResumeLayout(false);
    }
}
