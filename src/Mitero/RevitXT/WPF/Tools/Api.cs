/*
 * Declares an internal class with no fields, properties or methods, so an instance holds no state
 * beyond what its implicit parameterless constructor gives.
 */
using System.Windows;
using System.Windows.Controls;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

using Telerik.WinControls.UI;

using Color = System.Windows.Media.Color;
using PopupClosedEventArgs = DevComponents.DotNetBar.PopupClosedEventArgs;
using Size = System.Windows.Size;


namespace Mitero.RevitXT.WPF.Tools
{
    class Api
    {

    }
}
