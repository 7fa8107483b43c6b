using System.CodeDom.Compiler;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using DevComponents.DotNetBar.Metro;
using Mitero.RevitXT.Analysis;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.App;
using Mitero.Library;
using Mitero.Library.Commands.ApplicationCmds;
using Mitero.Library.Components;
using Mitero.Library.DataTypes;
using Mitero.Library.Extensions;
using Mitero.Library.Global;
using Mitero.Library.Global.SettingsPersistanceTools;
using Mitero.Library.WindowsAPI;
using Mitero.RevitXT.Properties;
using Telerik.WinControls.UI;

namespace Mitero.RevitXT.Family
{
    public partial class BuiltInCategorySelectionForm
    {
        #region [Constructors]
        #endregion
    }
}
