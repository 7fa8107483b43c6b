/*
 * Stand-in for the Revit API (not Autodesk code): the members the 007 family export/import,
 * schedule export, inspector and type editor tools call.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        private readonly Dictionary<string, string> _libraryPaths = new Dictionary<string, string>();

        /// <summary>The family library folders of Revit's options, by name (none here).</summary>
        public IDictionary<string, string> GetLibraryPaths() { return _libraryPaths; }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class ViewScheduleExportOptions
    {
        public string FieldDelimiter { get; set; } = "\t";
    }

    public partial class ViewSchedule
    {
        /// <summary>
        /// Writes the schedule as text: its title, then one row per element of its category (the
        /// element's name).
        /// </summary>
        public bool Export(string folder, string name, ViewScheduleExportOptions options)
        {
            var rows = new List<string> { "\"" + Name + "\"" };
            rows.AddRange(Document.All.Where(e => e.Category != null && e.Category.Id == Definition.CategoryId && !(e is ElementType)).Select(e => "\"" + e.Name + "\""));
            File.WriteAllLines(Path.Combine(folder, name), rows);
            return true;
        }
    }

    public partial class FamilySymbol
    {
        /// <summary>The type's preview picture: needs a renderer, so none here.</summary>
        public System.Drawing.Bitmap GetPreviewImage(System.Drawing.Size size) { return null; }
    }

    public partial class Document
    {
        /// <summary>
        /// Loads one type of a family file (a model file, see ModelFile): the family comes in
        /// when it is not yet in the document, and the type of that name (from the file, else a
        /// new one as from the family's type catalog).
        /// </summary>
        public bool LoadFamilySymbol(string path, string symbolName, IFamilyLoadOptions options, out FamilySymbol symbol)
        {
            symbol = null;
            if (!File.Exists(path)) return false;
            var source = ModelFile.Open(Application, path);
            var name = Path.GetFileNameWithoutExtension(path);
            var family = All.OfType<Family>().FirstOrDefault(f => f.Name == name) ?? AddElement(new Family { Name = name, FamilyDocument = source });
            if (family.GetFamilySymbolIds().Select(GetElement).Any(s => s.Name == symbolName)) return false;
            var type = source.All.OfType<FamilySymbol>().FirstOrDefault(s => s.Name == symbolName);
            symbol = type != null ? (FamilySymbol)CopyElement(type) : AddElement(new FamilySymbol { Name = symbolName, Category = family.Category });
            symbol.FamilyId = family.Id;
            return true;
        }
    }
}
