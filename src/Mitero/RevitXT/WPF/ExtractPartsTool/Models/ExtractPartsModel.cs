/*
 * One part to extract: a family instance of an assembly, its solids (each one a profile, sized by
 * its box along X, Y and Z in the project's length unit) and its parameters by name, whose names
 * are gathered in the list of all parameter names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Mitero.Common.Pbi;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.WPF.ExtractPartsTool.Models
{
    internal class ExtractPartsModel
    {
        private readonly ProjectUnitData _pud;

        public ExtractPartsModel(FamilyInstance element, SpatialElementBoundaryOptions options, ProjectUnitData pud, UiExtractPartsModel uiModel, ref List<string> unique)
        {
            _pud = pud;
            RvtElement = element;
            Name = element.Name;
            Solids = element.GetSolids(new Options()).Where(s => s.Volume > 0).ToList();
            Attributes = new Dictionary<string, PbiAttribute>
            {
                ["Category"] = new PbiAttribute { Name = "Category", Value = element.Category?.Name },
                ["Level"] = new PbiAttribute { Name = "Level", Value = element.GetLevel()?.Name }
            };
            foreach (Parameter p in element.Parameters)
            {
                var name = p.Definition.Name;
                if (!p.HasValue || Attributes.ContainsKey(name)) continue;
                Attributes[name] = new PbiAttribute { Name = name, Value = p.StorageType == StorageType.String ? p.AsString() : p.AsValueString() };
                if (!unique.Contains(name)) unique.Add(name);
            }
            AddToList = Solids.Count > 0;
        }

        public Element RvtElement { get; }

        public string Name { get; }

        public List<Solid> Solids { get; }

        public Dictionary<string, PbiAttribute> Attributes { get; }

        public bool AddToList { get; }

        public string GetSolidsX(int i) => Size(i, b => b.Max.X - b.Min.X);

        public string GetSolidsY(int i) => Size(i, b => b.Max.Y - b.Min.Y);

        public string GetSolidsZ(int i) => Size(i, b => b.Max.Z - b.Min.Z);

        private string Size(int i, Func<BoundingBoxXYZ, double> size)
        {
            return _pud.FormatLength(_pud.ConvertLengthFromAPI(size(Solids[i].GetBoundingBox()))).ToString();
        }
    }
}
