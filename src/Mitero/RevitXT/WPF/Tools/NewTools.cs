/*
 * Declares an internal class with no fields, properties or methods, so an instance holds no state
 * beyond what its implicit parameterless constructor gives.
 */
using Autodesk.Revit.DB;

using Telerik.WinControls.UI;

using Color = System.Windows.Media.Color;
using PopupClosedEventArgs = DevComponents.DotNetBar.PopupClosedEventArgs;

using System.Windows;
using System.Windows.Controls;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.WPF.Tools
{
    class NewTools
    {

    }
}
