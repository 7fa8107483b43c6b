/*
 * Dialog of the AssemblyAdd template, written from its caller: the command sets Controller (it
 * does not show the dialog).
 */
using System.Windows.Forms;
using Mitero.RevitXT.View.AssemblyAdd.Controllers;

namespace Mitero.RevitXT.View.AssemblyAdd
{
    internal class NewForm : Form
    {
        public NewController Controller { get; set; }
    }
}
