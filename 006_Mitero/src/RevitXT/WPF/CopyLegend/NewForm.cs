/*
 * Dialog of the copy-legend tool, written from its caller: the command sets Controller and shows it
 * modally.
 */
using System.Windows.Forms;
using Mitero.RevitXT.WPF.CopyLegend.Controllers;

namespace Mitero.RevitXT.WPF.CopyLegend
{
    internal class NewForm : Form
    {
        public CopyLegendController Controller { get; set; }
    }
}
