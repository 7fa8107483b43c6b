using SourceGrid.Cells.Models;
using SourceGrid.Cells;
using SourceGrid;

namespace Mitero.RevitXT.Library.Properties
{
	// A grid cell's value read from and written to a type's parameter (absent from the sources, written from ManageFamilyForm).
	public class ElementTypeValueModel : IValueModel
	{
		public ElementTypeData Symbol { get; set; }
		public Autodesk.Revit.DB.ElementId ParameterID { get; set; }
		public bool ReadOnly { get; set; }

		public object GetValue(CellContext cellContext)
		{
			return Symbol.GetProperty(ParameterID);
		}

		public void SetValue(CellContext cellContext, object p_Value)
		{
			if (!ReadOnly)
				Symbol.SetProperty(ParameterID, p_Value);
		}
	}
}
