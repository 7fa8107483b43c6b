/*
 * Binds the mark-numbering settings held in Controller.UiModel to the dialog's controls. Load
 * copies the model into the controls and then sets _loaded. After that, every edit pushes all
 * control values back into the model, resets the controller's counter and redraws the example
 * label from Controller.GetPreview. Controller must be assigned before the form loads. Mark saves
 * the settings, while Close clears the current selection.
 */
using System;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Annotation.Controllers;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Annotation;

internal partial class MarkByPickForm : Form
{
    /// <summary>
    /// Stays false until Load has filled the controls, so change events raised while filling them
    /// do not write half-set values back into the model.
    /// </summary>
    private bool _loaded;

    public MarkByPickController Controller { get; set; }

    public MarkByPickForm()
    {
        WindowHandle.FixDisplayScaling(this);
        InitializeComponent();
        WindowHandle.ScaleByDpi(this);
        ControlLocalizator.Localize(this);
        Text = Locale._T(Tag.ToString());
    }

    private void MarkByPickForm_Load(object sender, EventArgs e)
    {
        txtPrefix.Text = Controller.UiModel.Prefix;
        txtSuffix.Text = Controller.UiModel.Suffix;

        optAlphabetic.Checked = !Controller.UiModel.NumericSequence;
        optNumeric.Checked = Controller.UiModel.NumericSequence;

        // Set after the radio buttons because their handlers replace this text with
        // Controller.GetDefaultChar(), so this order restores the saved index.
        txtNextMark.Text = Controller.UiModel.InitialIndex;

        // NumericUpDown throws when Value falls outside Minimum..Maximum (1..1000), so a saved
        // step outside that range is ignored and the default of 1 stays.
        if (txtIncrement.Minimum <= Controller.UiModel.Increment &&
            Controller.UiModel.Increment <= txtIncrement.Maximum)
        {
            txtIncrement.Value = Controller.UiModel.Increment;
        }

        txtFormat.Text = Controller.UiModel.Format;

        chkSwapMark.Checked = Controller.UiModel.SwapMark;

        _loaded = true;
        SetPreview();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        SetControllerData();
        Controller.SaveSettings();
        Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        Controller.UiDoc.SelectionSetClear();
        Close();
    }

    private void txtPrefix_TextChanged(object sender, EventArgs e)
    {
        SetPreview();
    }

    private void txtSuffix_TextChanged(object sender, EventArgs e)
    {
        SetPreview();
    }

    private void optAlphabetic_CheckedChanged(object sender, EventArgs e)
    {
        // Switching option raises this handler and the numeric one, and each pushes the new
        // sequence type into the model before asking for the default first index.
        SetControllerData();
        txtNextMark.Text = Controller.GetDefaultChar();
        SetPreview();
    }

    private void optNumeric_CheckedChanged(object sender, EventArgs e)
    {
        SetControllerData();
        txtNextMark.Text = Controller.GetDefaultChar();
        SetPreview();
    }

    private void txtNextMark_TextChanged(object sender, EventArgs e)
    {
        SetPreview();
    }

    private void txtIncrement_ValueChanged(object sender, EventArgs e)
    {
        SetPreview();
    }

    private void chkSwapMark_CheckedChanged(object sender, EventArgs e)
    {
        SetPreview();
    }

    private void txtFormat_TextChanged(object sender, EventArgs e)
    {
        SetPreview();
    }

    private void SetPreview()
    {
        if (!_loaded)
        {
            return;
        }

        SetControllerData();
        lblExample.Text = Controller.GetPreview();
    }

    private void SetControllerData()
    {
        if (!_loaded)
        {
            return;
        }

        Controller.UiModel.Prefix = txtPrefix.Text;
        Controller.UiModel.Suffix = txtSuffix.Text;

        Controller.UiModel.NumericSequence = optNumeric.Checked;
        Controller.UiModel.InitialIndex = txtNextMark.Text;
        Controller.UiModel.Increment = txtIncrement.Value.ToInt();
        Controller.UiModel.Format = txtFormat.Text;

        Controller.UiModel.SwapMark = chkSwapMark.Checked;

        // Runs after every model update so the preview and the marking start again from the
        // initial index.
        Controller.ResetCounter();
    }
}
