/*
 * Runs the add-in's settings dialog. The constructor fills the language list from the language XML
 * file, copies saved values from Settings.Default and ResourceMgr into the controls, and loads
 * three JSON-backed models through LoadSettings before RefreshUi binds them. btnOK_Click writes
 * everything back: the chosen language goes into the XML file, and the other values go into the
 * settings store. The initialized flag stays false during construction, so the change handlers
 * show no messages while the controls are being filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.Library.Forms;
using Mitero.RevitXT.Annotation.Models;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Properties;
using Mitero.RevitXT.View.Models;
using Messages = Mitero.Library.Messages;
using Settings = Mitero.RevitXT.Properties.Settings;

namespace Mitero.RevitXT.Loader
{
    public partial class SettingsForm : Form
    {
        
        /// <summary>
        /// Path of the language file, set in the constructor and reused by btnOK_Click so the
        /// selected language is saved to the same file that was read.
        /// </summary>
        private string _filename = "";
        /// <summary>
        /// Becomes true only on the last line of the constructor, so the info messages in
        /// cmbLanguages_SelectedIndexChanged and chkReportPlacement_CheckedChanged are not shown
        /// while saved values are loaded.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// The three models stay null until LoadSettings runs; RefreshUi, SaveSettings and the
        /// exception buttons all dereference them.
        /// </summary>
        private ToUpperCaseModel UiUpperCaseModel { get; set; }
        private UiDimensionByLineModel UiDimensionModel { get; set; }
        private UiToggleTransparencyModel UiToggleTransparencyModel { get; set; }


        public SettingsForm()
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);
            ControlLocalizator.Localize(this);
            XmlDocument xmlDoc = new XmlDocument();
            _filename = RevitXT.Library.Application.LanguageFile();
            xmlDoc.Load(_filename);

            if (xmlDoc != null)
            {
                // Each child of the languages node with id ID_LANGUAGES adds its inner text as one
                // combo item; if the node or its children are missing, the list stays empty and no
                // default is selected.
                XmlNodeList nodes = xmlDoc.SelectNodes("doc/languages[@id=\"ID_LANGUAGES\"]");
                if (nodes != null && nodes.Count > 0)
                {
                    nodes = nodes[0].ChildNodes;
                    if (nodes != null && nodes.Count > 0)
                    {
                        foreach (XmlNode node in nodes)
                        {
                            cmbLanguages.Items.Add(node.InnerText);
                        }

                        // The value attribute of the DEF_OUT_LANG node is selected only if it
                        // exactly matches a listed item; otherwise the combo keeps no selection,
                        // and btnOK_Click then leaves the file unchanged.
                        nodes = xmlDoc.SelectNodes("doc/languages[@id=\"DEF_OUT_LANG\"]");
                        if (nodes != null && nodes.Count > 0)
                        {
                            string szDef = nodes[0].Attributes["value"].Value.ToString();
                            if (cmbLanguages.Items.Contains(szDef))
                            {
                                cmbLanguages.SelectedItem = szDef;
                            }
                        }
                    }
                }
            }

            chkCheckNewVersion.Checked = Settings.Default.CheckForNewVersionOnStartup;
            chkDismissAttachFloor.Checked = Settings.Default.DismissAttachFloorDialog;
            txtSequence.Text = ResourceMgr.AlphabeticSequence;

            chkCalculateWindowSwing.Checked =Settings.Default.CalculateWindowSwing;
            // If this sets the box to true, CheckedChanged fires and enables chkFlipHand, which
            // the designer creates disabled; if it stays false, no event fires and chkFlipHand
            // stays disabled.
            chkReportPlacement.Checked = Settings.Default.ReportPlacement;
            chkFlipHand.Checked = Settings.Default.ReveresedInstanceFlipHand;

            chkReportRoom.Checked = Settings.Default.BQReportRoom;
            chkReportSpace.Checked = Settings.Default.BQReportSpace;
            chkReportYesNo.Checked = Settings.Default.BQReportYesNo;
            chkReportPhase.Checked = Settings.Default.BQReportPhase;
            chkExportNumbersAsText.Checked = Settings.Default.BQExportNumbersAsText;
            chkIncludeRevitSchedules.Checked = Settings.Default.BQIncludeRevitSchedules;
            chkRevisionCloudViewData.Checked = Settings.Default.BQRevisionCloudViewData;
            chkViewProperties.Checked = ResourceMgr.BQViewProperties;
            chkReportHost.Checked = ResourceMgr.BQHostElement;

            chkOnSave.Checked = Settings.Default.UpdateValuesOnSave;
            chkSync.Checked = Settings.Default.UpdateValuesOnSync;

            // Must come before RefreshUi, which reads all three models.
            LoadSettings();
            RefreshUi();
            initialized = true;
        }


        /// <summary>
        /// The button's DialogResult is OK, so the form closes after this handler. A failure while
        /// writing the language file only shows a message, and the remaining settings are still
        /// saved.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(_filename);

            if (xmlDoc != null)
            {
                try
                {
                    XmlNodeList nodes = xmlDoc.SelectNodes("doc/languages[@id=\"DEF_OUT_LANG\"]");
                    if (nodes != null && nodes.Count > 0 && cmbLanguages.SelectedItem != null)
                    {
                        nodes[0].Attributes["value"].Value = cmbLanguages.SelectedItem.ToString();
                        xmlDoc.Save(_filename);
                    }
                }
                catch (Exception ex)
                {
                    Messages.ShowInfo("Info".Translate(), Locale._T("Language settings could not be saved.") + " " + ex.Message, "OK", new WindowHandle(this.Handle));
                }
            }

            Settings.Default.CheckForNewVersionOnStartup = chkCheckNewVersion.Checked;
            Settings.Default.DismissAttachFloorDialog = chkDismissAttachFloor.Checked;

            Settings.Default.UpdateValuesOnSave = chkOnSave.Checked;

            Settings.Default.CalculateWindowSwing = chkCalculateWindowSwing.Checked;
            Settings.Default.ReportPlacement = chkReportPlacement.Checked;
            Settings.Default.ReveresedInstanceFlipHand = chkFlipHand.Checked;
            Settings.Default.BQReportRoom = chkReportRoom.Checked;
            Settings.Default.BQReportSpace = chkReportSpace.Checked;
            Settings.Default.BQReportYesNo = chkReportYesNo.Checked;
            Settings.Default.BQReportPhase = chkReportPhase.Checked;
            Settings.Default.BQExportNumbersAsText = chkExportNumbersAsText.Checked;
            Settings.Default.BQIncludeRevitSchedules = chkIncludeRevitSchedules.Checked;
            Settings.Default.BQRevisionCloudViewData = chkRevisionCloudViewData.Checked;

            ResourceMgr.BQViewProperties = chkViewProperties.Checked;
            ResourceMgr.BQHostElement = chkReportHost.Checked;

            // SaveSettings already calls Settings.Default.Save. The two values assigned after it
            // are persisted by the final Save below.
            SaveSettings();
            Settings.Default.UpdateValuesOnSync = chkSync.Checked;
            ResourceMgr.AlphabeticSequence = txtSequence.Text;

            Settings.Default.Save();
        }

        /// <summary>
        /// Replaces the text with the localized default sequence; nothing is stored until OK is
        /// pressed.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            txtSequence.Text = Locale._T("IncrementCharacters");
        }

        private void cmbLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initialized)
            {
                Messages.ShowInfo("Info".Translate(), Locale._T("Language settings will be updated after you restart Revit."), "OK", new WindowHandle(this.Handle));
            }
        }

        /// <summary>
        /// Flipping the hand is available only while the placement side is reported, so the enabled
        /// state follows this box on every change, including during construction.
        /// </summary>
        private void chkReportPlacement_CheckedChanged(object sender, EventArgs e)
        {
            if (initialized && chkReportPlacement.Checked)
            {
                Messages.ShowInfo("Info".Translate(), Locale._T("Default door and window swings will be updated automatically next time you calculate swing direction."), "OK", new WindowHandle(this.Handle));
            }

            chkFlipHand.Enabled = chkReportPlacement.Checked;
        }

        /// <summary>
        /// The input box writes the entered text back through the ref argument; it is added to the
        /// model only when the user confirms with OK.
        /// </summary>
        private void butAdd_Click(object sender         , EventArgs e)
        {
            string s = string.Empty;
            DialogResult result = BetterInputBox.ShowDialog
            (
                Locale._T("Add Exception"),
                Locale._T("Add Exception"),
                Locale._T("Specify exception as regular expression."),
                Locale._T("OK"),
                Locale._T("Cancel"),
                SystemIcons.Question.ToBitmap(),
                ref s
            );

            if (result == DialogResult.OK)
            {
                UiUpperCaseModel.AddException(s);
                lstUpperCaseExceptions.Update();                
            }
        }

        /// <summary>
        /// Only the selected entry is removed; with no selection nothing happens.
        /// </summary>
        private void butDelete_Click(object sender         , EventArgs e)
        {
            if (lstUpperCaseExceptions.SelectedItem != null)
            {
                string s = lstUpperCaseExceptions.SelectedItem.ToString();
                UiUpperCaseModel.DeleteException(s);
                lstUpperCaseExceptions.Update();
            }
        }

        /// <summary>
        /// After Clear the list is empty, so ResetExceptions always calls Reset here and the
        /// defaults come back.
        /// </summary>
        private void butReset_Click(object sender, EventArgs e)
        {
            UiUpperCaseModel.Exceptions.Clear();
            ResetExceptions();
        }

        /// <summary>
        /// Binds the list to the model's Exceptions collection. NumericUpDown defaults to a range
        /// of 0 to 100, and setting Value outside that range throws ArgumentOutOfRangeException, so
        /// a stored transparency must fall within it.
        /// </summary>
        private void RefreshUi()
        {
            lstUpperCaseExceptions.BeginUpdate();
            lstUpperCaseExceptions.DataSource = UiUpperCaseModel.Exceptions;
            lstUpperCaseExceptions.EndUpdate();

            txtTransparency.Value = (decimal)UiToggleTransparencyModel.Transparency;
            propDimensions.SelectedObject = UiDimensionModel;
        }

        /// <summary>
        /// Deserializes each model from its JSON settings string, then fills in the default
        /// exceptions when the stored list is empty.
        /// </summary>
        public  void LoadSettings()
        {
            UiUpperCaseModel = ToUpperCaseModel.LoadJson(Settings.Default.ToUpperCaseExceptions);
            UiDimensionModel = UiDimensionByLineModel.LoadJson(Settings.Default.UiDimensionByLineModel);
            UiToggleTransparencyModel = UiToggleTransparencyModel.LoadJson(RevitXT.Properties.Settings.Default.UiToggleTranspatencyModel);
            ResetExceptions();
        }

        /// <summary>
        /// Resets only an empty list, so a user's own entries are kept on load.
        /// </summary>
        private void ResetExceptions()
        {
            if (UiUpperCaseModel.Exceptions.Count == 0)
            {
                UiUpperCaseModel.Reset();
            }
        }

        /// <summary>
        /// Copies the transparency control back into its model first, because that model is not
        /// bound to the control. Each model is then stored as JSON and the settings are saved.
        /// </summary>
        public  void SaveSettings()
        {
            string json = UiUpperCaseModel.GetJson();
            Settings.Default.ToUpperCaseExceptions = json ;
            
            json = UiDimensionModel.GetJson();
            Settings.Default.UiDimensionByLineModel = json;

            UiToggleTransparencyModel.Transparency = txtTransparency.Value.ToInt();
            json = UiToggleTransparencyModel.GetJson();
            Settings.Default.UiToggleTranspatencyModel = json;

            Settings.Default.Save();

        }

        private void GenerateTooltips()
        {
            
        }

    }
}
