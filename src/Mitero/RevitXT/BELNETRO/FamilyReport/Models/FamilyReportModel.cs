/*
 * Captures what the family report compares for one family: its name, category, shared flag, type
 * names, parameter descriptions and nested families, with each nested family built as another
 * model of the same type. One constructor reads a placed FamilyInstance. The other reads an open
 * family document through its FamilyManager and opens each editable nested family to recurse into
 * it. The level argument caps nesting, because children get level + 1 and only levels below 2 look
 * for children. Families, parameters and types are sorted before either constructor returns.
 */
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RevitSelection = Mitero.RevitXT.Library.Selection;

namespace Mitero.RevitXT.BELNETRO.FamilyReport.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class FamilyReportModel
    {
        /// <summary>
        /// These constants match the names of the Name and FileName properties.
        /// </summary>
        public const string NAME_PROPERTY = "Name";
        public const string FILE_NAME_PROPERTY = "FileName";

        public Element RvtElement { get; set; }
        public Autodesk.Revit.DB.Family RvtFamily { get; set; }

        public string Name { get; set; }
        public string Category { get; set; }
        public List<FamilyReportModel> Families { get; set; }
        public List<string> Parameters { get; set; }
        public List<string> Types { get; set; }
        public string FileName { get; set; }
        public bool Shared { get; set; }
        public bool HasModelLines { get; set; }

        /// <summary>
        /// Reads the family through the instance's symbol. The family's Document is also used to
        /// resolve the sub-component ids below.
        /// </summary>
        public FamilyReportModel(FamilyInstance fi, int level)
        {
            RvtFamily = fi.Symbol.Family;
            var doc = RvtFamily.Document;
            Types = new List<string>();
            Parameters = new List<string>();
            Families = new List<FamilyReportModel>();

            Name = RvtFamily.Name;
            if (fi.Category != null)
            {
                Category = fi.Category.Name;
            }

            // FAMILY_SHARED is read as an integer and turned into a bool by ToBool. If the
            // parameter is missing, Shared stays false.
            var pShared = RvtFamily.get_Parameter(BuiltInParameter.FAMILY_SHARED);
            if (pShared != null)
            {
                Shared = pShared.AsInteger().ToBool();
            }            

            if (Parameters.Count == 0)
            {
                foreach (Parameter p in fi.Parameters)
                {
                    // Each entry has the form "[marker]| group: name", with the GUID appended for
                    // shared parameters. Here the marker is "Instance".Translate().
                    var value = $"[{"Instance".Translate()}]| {p.Definition.ParameterGroupEx()}: {p.Definition.Name}";
                    if (p.IsShared)
                    {
                        value = $"{value}, {p.GUID.ToString()}";
                    }

                    Parameters.Add(value);
                }
                // Parameters of the instance's own symbol follow in the same format, with
                // "Type".Translate() as the marker.
                foreach (Parameter p in fi.Symbol.Parameters)
                {
                    var value = $"[{"Type".Translate()}]| {p.Definition.ParameterGroupEx()}: {p.Definition.Name}";
                    if (p.IsShared)
                    {
                        value = $"{value}, {p.GUID.ToString()}";
                    }
                    Parameters.Add(value);
                }
            }

            foreach (var type in RvtFamily.GetFamilySymbols())
            {
                // Type names are collected only when the family is editable, so a non-editable
                // family reports no types.
                if (RvtFamily.IsEditable)
                {
                    Types.Add(type.Name);

                    // This fallback runs only when the instance and its symbol yielded no
                    // parameters. Its entries use a different layout, with the marker at the end.
                    if (Parameters.Count == 0)
                    {
                        foreach (Parameter p in type.Parameters)
                        {
                            Parameters.Add($"{p.Definition.ParameterGroupEx()}: {p.Definition.Name} : [{"Type".Translate()}]");
                        }
                    }
                }
            }

            // Starting from level 0, the instance, its sub-components (level 1) and their
            // sub-components (level 2) are read, and level 2 models add no children.
            if (level < 2)
            {
                foreach (var id in fi.GetSubComponentIds())
                {
                    var e = doc.GetById(id);
                    if (e != null)
                    {
                        // A sub-component is followed only if it is a family instance and the
                        // parent family is editable.
                        if (e is FamilyInstance fi2 && fi.Symbol.Family.IsEditable)
                        {
                            FamilyReportModel model = new FamilyReportModel(fi2, level + 1);
                            Families.Add(model);
                        }
                    }
                }
            }

            // Sorting happens after recursion, so each nested model is already sorted by the time
            // it is added.
            Families = Families.OrderBy(m => m.Name).ToList();
            Parameters.Sort();
            Types.Sort();
        }

        /// <summary>
        /// The name is passed in rather than read from doc, so each nested model carries the name
        /// of the family it was opened from. FileName is set only by this constructor.
        /// </summary>
        public FamilyReportModel(Document doc, string name, int level)
        {
            var manager = doc.FamilyManager;
            Types = new List<string>();
            Parameters = new List<string>();
            Families = new List<FamilyReportModel>();
            FileName = doc.PathName;

            Name = name;

            // The category is read as a string from the owner family's category parameter. Shared
            // follows the same FAMILY_SHARED rule as the instance constructor.
            var pCategory = doc.OwnerFamily.get_Parameter(BuiltInParameter.FAMILY_CATEGORY_PARAM);
            if (pCategory != null)
            {
                Category = pCategory.AsString();
            }

            var pShared = doc.OwnerFamily.get_Parameter(BuiltInParameter.FAMILY_SHARED);
            if (pShared != null)
            {                
                Shared = pShared.AsInteger().ToBool();
            }           

            foreach (FamilyType t in manager.Types)
            {
                Types.Add(t.Name);
            }

            foreach (FamilyParameter p in manager.Parameters)
            {
                // Each family parameter carries its own instance or type flag, so one loop covers
                // both kinds, using the same entry format as the instance constructor.
                var value = $"[{(p.IsInstance ? "Instance".Translate() : "Type".Translate())}]| {p.Definition.ParameterGroupEx()}: {p.Definition.Name}";
                if (p.IsShared)
                {
                    value = $"{value}, {p.GUID.ToString()}";
                }
                Parameters.Add(value);
            }

            if (level < 2)
            {
                // Each editable nested family is opened as its own document, read recursively, and
                // closed without saving before the next one is opened.
                foreach (Autodesk.Revit.DB.Family family in RevitSelection.GetFamilies(doc))
                {
                    if (family.IsEditable)
                    {
                        var fd = doc.EditFamily(family);
                        FamilyReportModel model = new FamilyReportModel(fd, family.Name, level + 1);
                        Families.Add(model);
                        fd.Close(false);
                    }
                }
            }

            // True when GetFromModel returns at least one element of the OST_Lines category from
            // this document.
            HasModelLines = RevitSelection.GetFromModel(doc, BuiltInCategory.OST_Lines).Count > 0;

            Families = Families.OrderBy(m => m.Name).ToList();
            Parameters.Sort();
            Types.Sort();
        }

        /// <summary>
        /// All list properties stay null with this constructor, unlike the other two.
        /// </summary>
        public FamilyReportModel()
        {
        }

    }
}
