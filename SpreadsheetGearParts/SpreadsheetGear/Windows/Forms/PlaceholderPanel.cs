/*
 * Empty PanelBase subclass whose only member is a parameterless constructor.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
namespace SpreadsheetGear.Windows.Forms
{
	internal class PlaceholderPanel : PanelBase
	{
		#region Constructors

		public PlaceholderPanel() {}

		#endregion
	}
}
