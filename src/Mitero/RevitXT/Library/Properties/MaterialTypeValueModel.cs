/*
 * Binds a grid cell to a material parameter holding an element id, showing the matching name from
 * Materials and writing back the id of the material whose name equals the edited text.
 */
using System.Linq; 
using SourceGrid.Cells.Models; 
using SourceGrid.Cells; 
using SourceGrid;
using Mitero.RevitXT.Library.Data; 
using System.Collections.Generic; 

namespace Mitero.RevitXT.Library.Properties 
{ 
	public class MaterialTypeValueModel : IValueModel 
	{  
		public ElementTypeData Symbol { get; set; } 
		public Autodesk.Revit.DB.ElementId ParameterID { get; set; } 
		public bool ReadOnly { get; set; } 
		public List<MaterialLegendData> Materials { get; set; } 

		 
		public object GetValue(CellContext cellContext) 
		{ 
			int id = 0; 
			// A failed parse leaves id at 0, so non-numeric or non-positive values display as an
			// empty string.
			int.TryParse(Symbol.GetProperty(ParameterID).ToString(),out id); 
			if(id>0) 
			{ 
				var item=(from m in Materials where m.ElemId.IntegerValue == id select m).FirstOrDefault(); 
				if (item != null)
					return item.MaterialNameProperty;
			} 
			return string.Empty; 
		} 

		 
		public void SetValue(CellContext cellContext, object p_Value) 
		{ 
			if(!ReadOnly) 
			{ 
				// A name with no match clears the parameter to InvalidElementId rather than
				// leaving it unchanged.
				var item = (from m in Materials where m.MaterialNameProperty.CompareTo(p_Value) == 0 select m).FirstOrDefault(); 
				if(item!=null) 
					Symbol.SetProperty(ParameterID, item.ElemId); 
				else 
					Symbol.SetProperty(ParameterID, Autodesk.Revit.DB.ElementId.InvalidElementId); 
			} 
		} 
	} 
} 
