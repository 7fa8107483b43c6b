/*
 * Binds a grid cell to one family symbol parameter, reading via GetProperty and writing via
 * SetProperty; Symbol and ParameterID must be set first.
 */
using SourceGrid.Cells.Models; 
using SourceGrid.Cells; 
using SourceGrid;
using Autodesk.Revit.DB; 

namespace Mitero.RevitXT.Library.Properties 
{ 
	public class FamilySymbolValueModel : IValueModel 
	{ 
		public FamilySymbolValueModel() {} 

		public FamilySymbol Symbol { get; set; } 
		public ElementId ParameterID { get; set; } 

		public object GetValue(CellContext cellContext) 
		{ 
			return Symbol.GetProperty(ParameterID); 
		} 

		public void SetValue(CellContext cellContext, object p_Value) 
		{ 
			// A value that is not a string throws on this cast.
			Symbol.SetProperty(ParameterID, (string)p_Value); 
		} 
	} 
} 
