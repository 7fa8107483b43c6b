using Autodesk.Revit.UI;
using System.Windows;

namespace Mitero.LANROVIA.RevitTools.Shared.Dialogs
{
    /// <summary>
    /// Base window of the tools' dialogs: the command returns its Result once it closes.
    /// </summary>
    public class BaseDialog : Window
    {
        public Result Result { get; set; } = Result.Cancelled;
    }
}
