/*
 * Holds the preset picker's state: the controller that supplies presets, the helper that fills the
 * checkbox tree, and Selected, which collects the checked preset names on OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Mitero.Library;
using Mitero.Library.Components;
using Mitero.RevitXT.Family.Controllers;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.Family
{
    internal partial class BIMQLPresetsForm : Form
    {
        #region Private Members
        private RadTreeHelper _helper;
        #endregion

        #region Public Members
        public BIMQLController Controller { get; set; }

        public List<string> Selected { get; set; }
        #endregion
    }
}
