/*
 * A family type (a title block) as the assembly view tool (version 2) lists it; its name is kept
 * in the saved definitions so the type is found again.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.View.Models
{
    internal class FamilySymbolModel2
    {
        public FamilySymbol SymbolObj { get; set; }

        public string Name { get; set; }

        public void SetSymobl(FamilySymbol symbol)
        {
            SymbolObj = symbol;
            Name = symbol.FamilyName + ": " + symbol.Name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
