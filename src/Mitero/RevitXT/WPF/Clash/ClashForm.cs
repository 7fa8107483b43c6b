/*
 * The modeless clash form. It runs beside Revit, so it does not change the model itself: it
 * leaves a Request, which Startup carries out when Revit is idle, and is woken up after.
 */
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Mitero.RevitXT.WPF.Clash.Controllers;

namespace Mitero.RevitXT.WPF.Clash
{
    internal class ClashForm : Form
    {
        public ClashForm(UIApplication uiapp)
        {
            Text = "Clash";
            Controller = new ClashController(uiapp);
            Request = new Request();
        }

        public ClashController Controller { get; set; }

        public Request Request { get; private set; }

        /// <summary>
        /// Gives the form back to the user once its request has been carried out.
        /// </summary>
        public void WakeUp()
        {
            Enabled = true;
        }
    }
}
