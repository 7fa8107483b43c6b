/*
 * A sheet definition of the assembly view tool: the title block and the viewports to place.
 */
using System.Collections.Generic;

namespace Mitero.RevitXT.View.Models
{
    internal class AssemblySheetModel
    {
        public string Name { get; set; }

        public FamilySymbolModel TitleBlockSymbol { get; set; }

        public bool DeleteExisting { get; set; }

        public List<AssemblyViewportModel> Viewports { get; set; } = new List<AssemblyViewportModel>();

        public override string ToString()
        {
            return Name;
        }
    }
}
