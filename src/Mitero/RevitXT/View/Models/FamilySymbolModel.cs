/*
 * A family type (a title block) as the assembly view tool lists it.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.View.Models
{
    internal class FamilySymbolModel
    {
        public FamilySymbolModel(FamilySymbol symbol)
        {
            SymbolObj = symbol;
        }

        public FamilySymbol SymbolObj { get; set; }

        public override string ToString()
        {
            return SymbolObj.FamilyName + ": " + SymbolObj.Name;
        }
    }
}
