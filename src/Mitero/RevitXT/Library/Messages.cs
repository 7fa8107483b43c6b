/*
 * Shows Revit task dialogs whose only choices are command links, then turns the link the user
 * picked into a Windows Forms DialogResult. YesNoDialog offers two links and InfoDialog offers
 * one. Any result other than the first link maps to No or Cancel.
 */
using Autodesk.Revit.UI;

using DialogResult = System.Windows.Forms.DialogResult;

namespace Mitero.RevitXT.Library
{

    internal class Messages
    {
        internal static DialogResult YesNoDialog(string title, string instruction, string content, string yes,
            string no)
        {
            // The dialog is built from the same title twice, through the constructor and the Title
            // property, and cancellation is turned off.
            var dialog = new TaskDialog(title)
            {
                Id = "ID_YesNoDialog",
                MainIcon = TaskDialogIcon.TaskDialogIconWarning,
                Title = title,
                TitleAutoPrefix = true,
                AllowCancellation = false,
                MainInstruction = instruction,
                MainContent = content
            };
            dialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, yes);
            dialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, no);
            // With no common buttons, the command links are the only choices the dialog shows.
            dialog.CommonButtons = TaskDialogCommonButtons.None;

            var result = dialog.Show();
            // Only the first link gives Yes, and every other result, including any close, gives
            // No.
            if (result == TaskDialogResult.CommandLink1)
            {
                return DialogResult.Yes;
            }

            return DialogResult.No;
        }

        internal static DialogResult InfoDialog(string title, string instruction, string content, string ok)
        {
            var dialog = new TaskDialog(title)
            {
                Id = "ID_InfoDialog",
                MainIcon = TaskDialogIcon.TaskDialogIconNone,
                Title = title,
                TitleAutoPrefix = true,
                AllowCancellation = false,
                MainInstruction = instruction,
                MainContent = content
            };
            dialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, ok);
            dialog.CommonButtons = TaskDialogCommonButtons.None;

            var result = dialog.Show();
            // Clicking the OK link gives DialogResult.OK, and any other outcome gives Cancel.
            if (result == TaskDialogResult.CommandLink1)
            {
                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }
    }
}
