/*
 * Holds the cleanup dialog's state: the tree helper, a close-blocking flag, and two controllers,
 * of which the form uses Controller when it is set and otherwise LineController.
 */
#region Namespaces
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Analysis;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Family.Controllers;
using Mitero.RevitXT.Family.Models;
using Telerik.WinControls.UI;
#endregion

namespace Mitero.RevitXT.Family
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public partial class CleanupForm : Form
    {
        #region [Private Members]
        private RadTreeHelper _helper;
        /// <summary>
        /// True while a Purge confirmation is pending or has been declined; FormClosing cancels any
        /// close while it is set.
        /// </summary>
        private bool _cancelClose;
        #endregion

        #region [Public Members]

        internal RoomCleanupController Controller { get; set; }
        internal LineCleanupController LineController { get; set; }
        #endregion
    }
}
