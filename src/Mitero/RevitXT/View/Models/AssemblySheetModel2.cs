/*
 * A sheet definition of the assembly view tool (version 2): sheet number prefix and name, the
 * title block and the viewports to place. Saved as JSON: the title block and view templates are
 * kept by name (UpdateForExport) and found again in the document (UpdateImport).
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library;
using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    internal class AssemblySheetModel2
    {
        [JsonProperty] public string Name { get; set; }

        [JsonProperty] public string SheetPrefix { get; set; } = string.Empty;

        [JsonProperty] public string SheetName { get; set; } = string.Empty;

        [JsonProperty] public bool DeleteExisting { get; set; }

        [JsonProperty] public string TitleBlockName { get; set; }

        [JsonProperty] public List<AssemblyViewportModel2> Viewports { get; set; } = new List<AssemblyViewportModel2>();

        public FamilySymbolModel2 TitleBlockSymbol { get; set; }

        public void UpdateForExport(Document doc, List<FamilySymbolModel2> titleblocks, List<Autodesk.Revit.DB.View> viewTemplates)
        {
            UpdateForExport();
        }

        public void UpdateForExport()
        {
            if (TitleBlockSymbol != null) TitleBlockName = TitleBlockSymbol.Name;
            foreach (AssemblyViewportModel2 viewport in Viewports)
            {
                viewport.ViewTemplateNames = viewport.ViewTemplates.Select(t => t.Name).ToList();
            }
        }

        public void UpdateImport(Document doc, List<FamilySymbolModel2> titleblocks, List<Autodesk.Revit.DB.View> viewTemplates, ProjectUnitData pud)
        {
            TitleBlockSymbol = titleblocks.FirstOrDefault(t => t.Name == TitleBlockName) ?? titleblocks.FirstOrDefault();
            foreach (AssemblyViewportModel2 viewport in Viewports)
            {
                viewport.ViewTemplates = viewTemplates.Where(t => viewport.ViewTemplateNames.Contains(t.Name)).ToList();
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
