/*
 * One dimension with text overrides (replaced value, prefix, suffix, above, below), with the view
 * and sheet it is placed on, for listing, selecting and exporting.
 */
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;

namespace Mitero.RevitXT.Family.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class DimensionCleanupModel
    {
        public DimensionCleanupModel(Element e, ProjectUnitData pud)
        {
            RvtElement = e;
            RvtDimension = (Dimension)e;
            Value = RvtDimension.Value.HasValue ? pud.GetProjectLength(RvtDimension.Value.Value, 0) : string.Empty;
            ValueString = RvtDimension.ValueString ?? string.Empty;
            ReplacedValue = RvtDimension.ValueOverride ?? string.Empty;
            Prefix = RvtDimension.Prefix ?? string.Empty;
            Suffix = RvtDimension.Suffix ?? string.Empty;
            Above = RvtDimension.Above ?? string.Empty;
            Below = RvtDimension.Below ?? string.Empty;
            ViewName = RvtDimension.View.Name;

            // The sheet and detail number of the viewport that places the dimension's view.
            var viewport = new FilteredElementCollector(e.Document).OfClass(typeof(Viewport)).Cast<Viewport>().FirstOrDefault(v => v.ViewId == RvtDimension.View.Id);
            if (viewport != null)
            {
                SheetNumber = (e.Document.GetElement(viewport.SheetId) as ViewSheet)?.SheetNumber ?? string.Empty;
                DetailNumber = viewport.get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER)?.AsString() ?? string.Empty;
            }
        }

        public Element RvtElement { get; private set; }
        public Dimension RvtDimension { get; private set; }
        public string Value { get; private set; }
        public string ValueString { get; private set; }
        public string ReplacedValue { get; private set; }
        public string Prefix { get; private set; }
        public string Suffix { get; private set; }
        public string Above { get; private set; }
        public string Below { get; private set; }
        public string ViewName { get; private set; }
        public string SheetNumber { get; private set; } = string.Empty;
        public string DetailNumber { get; private set; } = string.Empty;

        /// <summary>
        /// Only dimensions with some text override are listed.
        /// </summary>
        public bool IsValid
        {
            get { return ReplacedValue.IsNotEmpty() || Prefix.IsNotEmpty() || Suffix.IsNotEmpty() || Above.IsNotEmpty() || Below.IsNotEmpty(); }
        }

        public bool CheckFilter(UiDimensionCleanupModel ui)
        {
            return (ui.ReplacedValue && ReplacedValue.IsNotEmpty())
                || (ui.Prefix && Prefix.IsNotEmpty())
                || (ui.Suffix && Suffix.IsNotEmpty())
                || (ui.Above && Above.IsNotEmpty())
                || (ui.Below && Below.IsNotEmpty());
        }

        /// <summary>
        /// One line of the export, in the order of its header, ending with a line break.
        /// </summary>
        public string GetExportString()
        {
            return string.Join(",", RvtElement.Id.Value, Value, Prefix, Suffix, Above, Below, ValueString, ReplacedValue, ViewName, SheetNumber, DetailNumber) + Environment.NewLine;
        }
    }
}
