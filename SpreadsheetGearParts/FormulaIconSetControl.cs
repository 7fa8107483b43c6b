/*
 * Shows a gallery grid of icon-set cells for a worksheet and exposes the icon of the selected
 * cell. Setting SelectedIcon passes a predicate to DoPropertyClick that matches the cell holding
 * that icon.
 */
using System.Windows.Forms;
using SpreadsheetGear;

#region FormulaIconSetControl
class FormulaIconSetControl : GridControlBase<IconSetCell>
{
	#region Constructor

	public FormulaIconSetControl()
	{
	}

	#endregion // Constructor

	#region Methods

	internal override GridLayoutBase<IconSetCell> CreateLayout()
	{
		return this.m_layout = new IconSetLayout(this);
	}

	#endregion // Methods

	#region Properties

	internal IWorksheet Worksheet
	{
		get {return m_layout.Worksheet;}
		set
		{
			if (Worksheet != value)
			{
				m_layout.Worksheet = value;
				Invalidate();
			}
		}
	}

	internal SpreadsheetGear.Icon SelectedIcon
	{
		get
		{
			IconSetCell cell = SelectedCell;
			if (cell == null)
				return c_noIcon;
			return cell.Icon;
		}
		set {DoPropertyClick(data => data.Icon == value);}
	}

	private IconSetCell SelectedCell {get {return Data;}}

	#endregion // Properties

	/// <summary>
	/// SelectedIcon returns this when no cell is selected, which keeps it apart from any real icon
	/// value.
	/// </summary>
	private const SpreadsheetGear.Icon c_noIcon = (SpreadsheetGear.Icon)(-1);
	IconSetLayout m_layout;
}
#endregion // FormulaIconSetControl
