/*
 * One standard of the source project that can be copied: its element and its kind, by which the
 * list is grouped.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.WPF.CopyProjectStandards.Models;

namespace Mitero.RevitXT.WPF.CopyProjectStandardsTool.Models
{
    internal class CopyProjectStandardsElementModel
    {
        public CopyProjectStandardsElementModel(Element element, CopyProjectStandardsEnum elemType)
        {
            RvtElement = element;
            ElemType = elemType;
        }

        public Element RvtElement { get; }

        public CopyProjectStandardsEnum ElemType { get; }

        public CopyProjectStandardsEnum Grouping => ElemType;
    }
}
