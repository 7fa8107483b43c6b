/*
 * Runs a Revit tag check. After a licence check, it opens a manual transaction and shows a modal
 * dialog. In the dialog the user picks a category and one of several selection actions. Each
 * action button sets the controller's Action, stores the chosen category, saves settings, runs the
 * controller and closes the dialog. When the dialog returns, the controller is cleaned up and the
 * transaction committed. Any exception rolls the transaction back and reports Failed with the
 * exception text.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.WPF.TagQa.Controllers;

namespace Mitero.RevitXT.WPF.TagQa
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    [Obfuscation(ApplyToMembers = false, Feature = "renaming")]
    internal class TagQaQcCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {

            // An unlicensed run returns Failed before any transaction is opened.
            if (!Msg.License)
            {
                message = Msg.NoLicenseMsg();
                return Result.Failed;
            }

            var uiapp = commandData.Application;
            var doc = uiapp.ActiveUIDocument.Document;
            var wh = ProcessFocus.GetCurrentProcessHandle();
            using (var tran = new Transaction(doc))
            {
                // The transaction is started before the dialog, so whatever Controller.Execute
                // does while ShowDialog blocks falls inside it.
                tran.Start(Msg.ProductName.ConcatWith(": Empty Command"));
                try
                {
                    var controller = new TagQaQcController(uiapp);
                    var form = new TagQaQcForm { Controller = controller };
                    form.ShowDialog(wh);
                    // Cleanup runs however the dialog closed. If it throws, the catch rolls back
                    // everything done in the dialog.
                    controller.Cleanup();

                    // This commit also happens when the user only pressed Close.
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    tran.RollBack();
                    message = ex.Message;
                    return Result.Failed;
                }
                return Result.Succeeded;
            }
        }
    }

    internal partial class TagQaQcForm : Form
    {
        public TagQaQcController Controller { get; set; }

        public TagQaQcForm()
        {
            WindowHandle.FixDisplayScaling(this);
            InitializeComponent();
            WindowHandle.ScaleByDpi(this);

            ControlLocalizator.Localize(this);
            // The title comes from the form's Tag, passed through Locale._T.
            this.Text = Locale._T(Tag.ToString());
        }

        private void Form_Load(object sender, EventArgs e)
        {
            cmbCategory.BeginUpdate();
            // Needs Controller assigned before Load, which the object initializer in Execute
            // ensures.
            cmbCategory.DataSource = Controller.Categories;
            cmbCategory.DisplayMember = "CategoryNameProperty";
            cmbCategory.EndUpdate();

            cmbCategory.SetComboText(Controller.SelectedCategory.Name);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnNotTagged_Click(object sender, EventArgs e)
        {
            Controller.Action = TagQaQcActionE.SelectWOTags;
            SelectInstances();
        }

        private void SelectInstances()
        {
            // If nothing valid is selected, nothing happens and the dialog stays open.
            var catData = cmbCategory.SelectedItem as Library.Data.CategoryData2;
            if (catData != null)
            {
                Controller.SelectedCategory = catData.CategoryObj;
                // Saving comes before Execute, so the chosen category is stored even if Execute
                // throws.
                Controller.SaveSettings();
                Controller.Execute();

                Close();
            }
        }

        private void btnTagged_Click(object sender, EventArgs e)
        {
            Controller.Action = TagQaQcActionE.SelectWTags;
            SelectInstances();
        }

        private void butOrphand_Click(object sender, EventArgs e)
        {
            Controller.Action = TagQaQcActionE.SelectWOHost;
            SelectInstances();
        }

        private void btnTaggedWTags_Click(object sender, EventArgs e)
        {
            Controller.Action = TagQaQcActionE.SelectWTagsAndTags;
            SelectInstances();
        }
    }
}
