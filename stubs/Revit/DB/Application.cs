/*
 * Stand-in for the Revit API application services, creation factories, family manager and the
 * shared-parameter file. The shared-parameter file is read and written as a plain text file of
 * tab-separated *GROUP and *PARAM lines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public Application() { Documents = new DocumentSet(); }
        /// <summary>
        /// VersionNumber always gives "2025" here, and VersionName is likewise fixed, whereas Revit
        /// gives the version of the running application.
        /// </summary>
        public string VersionNumber { get { return "2025"; } }
        public string VersionName { get { return "Autodesk Revit 2025"; } }
        public LanguageType Language { get; set; } = LanguageType.English_USA;
        /// <summary>
        /// This stub returns the operating-system account name, whereas Revit returns the user name
        /// set in the Revit session, which can differ.
        /// </summary>
        public string Username { get { return Environment.UserName; } }
        public double ShortCurveTolerance { get { return 1.0 / 256 / 12 * 2; } }
        public string SharedParametersFilename { get; set; } = string.Empty;
        public DocumentSet Documents { get; private set; }

        public DefinitionFile OpenSharedParameterFile()
        {
            return File.Exists(SharedParametersFilename) ? DefinitionFile.Read(SharedParametersFilename) : null;
        }
    }

    public enum LanguageType { Unknown, English_USA, German, Spanish, French, Italian, Dutch, Chinese_Simplified, Chinese_Traditional, Japanese, Korean, Russian, Czech, Polish, Hungarian, Brazilian_Portuguese, English_GB }
}

namespace Autodesk.Revit.DB
{
    public partial class DocumentSet : IEnumerable
    {
        private readonly List<Document> _documents = new List<Document>();
        public int Size { get { return _documents.Count; } }
        public bool IsEmpty { get { return _documents.Count == 0; } }
        public bool Insert(Document d) { if (_documents.Contains(d)) return false; _documents.Add(d); return true; }
        public IEnumerator GetEnumerator() { return _documents.GetEnumerator(); }
    }

    public partial class DefinitionFile
    {
        public string Filename { get; private set; }
        public DefinitionGroups Groups { get; private set; }

        internal static DefinitionFile Read(string path)
        {
            var file = new DefinitionFile { Filename = path };
            file.Groups = new DefinitionGroups(file);
            var groups = new Dictionary<string, DefinitionGroup>();
            foreach (var line in File.ReadAllLines(path))
            {
                var f = line.Split('\t');
                if (f[0] == "GROUP" && f.Length > 2) groups[f[1]] = file.Groups.Add(f[2], false);
                else if (f[0] == "PARAM" && f.Length > 5 && groups.ContainsKey(f[5]))
                {
                    // Only the GUID, name, data type, group and description columns are read;
                    // VISIBLE and USERMODIFIABLE are ignored, so Visible keeps its default. Revit
                    // reads both flags from the file.
                    var def = new ExternalDefinition(f[2], new ForgeTypeId(f[3]), new Guid(f[1])) { OwnerGroup = groups[f[5]] };
                    if (f.Length > 7) def.Description = f[7];
                    groups[f[5]].Definitions.Items.Add(def);
                }
            }
            return file;
        }

        internal void Write()
        {
            var lines = new List<string> { "*META\tVERSION\tMINVERSION", "META\t2\t1", "*GROUP\tID\tNAME" };
            var groups = Groups.ToList();
            lines.AddRange(groups.Select((g, i) => "GROUP\t" + (i + 1) + "\t" + g.Name));
            lines.Add("*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE\tDESCRIPTION\tUSERMODIFIABLE");
            foreach (var g in groups)
                foreach (ExternalDefinition d in g.Definitions)
                    lines.Add(string.Join("\t", "PARAM", d.GUID.ToString(), d.Name, d.GetDataType().TypeId, "", (groups.IndexOf(g) + 1).ToString(), d.Visible ? "1" : "0", d.Description, "1"));
            File.WriteAllLines(Filename, lines);
        }
    }

    public partial class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        private readonly DefinitionFile _file;
        private readonly List<DefinitionGroup> _groups = new List<DefinitionGroup>();
        internal DefinitionGroups(DefinitionFile file) { _file = file; }
        public int Size { get { return _groups.Count; } }
        public DefinitionGroup get_Item(string name) { return _groups.FirstOrDefault(g => g.Name == name); }
        public DefinitionGroup Create(string name) { return Add(name, true); }
        internal DefinitionGroup Add(string name, bool write)
        {
            var g = new DefinitionGroup(_file, name);
            _groups.Add(g);
            if (write) _file.Write();
            return g;
        }
        public IEnumerator<DefinitionGroup> GetEnumerator() { return _groups.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class DefinitionGroup
    {
        internal DefinitionGroup(DefinitionFile file, string name) { Name = name; Definitions = new Definitions(file, this); }
        public string Name { get; private set; }
        public Definitions Definitions { get; private set; }
    }

    public partial class Definitions : IEnumerable<Definition>
    {
        private readonly DefinitionFile _file;
        private readonly DefinitionGroup _group;
        internal readonly List<Definition> Items = new List<Definition>();
        internal Definitions(DefinitionFile file, DefinitionGroup group) { _file = file; _group = group; }
        public int Size { get { return Items.Count; } }
        public Definition get_Item(string name) { return Items.FirstOrDefault(d => d.Name == name); }
        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            var d = new ExternalDefinition(options.Name, options.Type, options.GUID == Guid.Empty ? Guid.NewGuid() : options.GUID) { OwnerGroup = _group, Description = options.Description ?? string.Empty, Visible = options.Visible };
            Items.Add(d);
            _file.Write();
            return d;
        }
        public IEnumerator<Definition> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ForgeTypeId type) { Name = name; Type = type; Visible = true; }
        public string Name { get; set; }
        public ForgeTypeId Type { get; set; }
        public Guid GUID { get; set; }
        public string Description { get; set; }
        public bool Visible { get; set; }
        public bool UserModifiable { get; set; } = true;
    }

    public partial class FamilyParameter
    {
        internal FamilyParameter(Definition definition, bool isInstance) { Definition = definition; IsInstance = isInstance; StorageType = Parameter.StorageOf(definition.GetDataType()); }
        public Definition Definition { get; private set; }
        public bool IsInstance { get; internal set; }
        public bool IsShared { get { return Definition is ExternalDefinition; } }
        /// <summary>
        /// For a parameter that is not shared, this cast throws InvalidCastException, whereas Revit
        /// reports an InvalidOperationException.
        /// </summary>
        public Guid GUID { get { return ((ExternalDefinition)Definition).GUID; } }
        public StorageType StorageType { get; private set; }
        public string Formula { get; internal set; }
        /// <summary>
        /// CanAssignFormula, IsReadOnly and UserModifiable are fixed values in this stub, whereas
        /// in Revit they depend on the parameter.
        /// </summary>
        public bool CanAssignFormula { get { return true; } }
        public bool IsReadOnly { get { return false; } }
        public bool UserModifiable { get { return true; } }
        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
    }

    public partial class FamilyParameterSet : List<FamilyParameter>
    {
        public int Size { get { return Count; } }
        public bool IsEmpty { get { return Count == 0; } }
    }

    public partial class FamilyType
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        internal FamilyType(string name) { Name = name; }
        public string Name { get; internal set; }
        public bool HasValue(FamilyParameter p) { return Values.ContainsKey(p.Definition.Name); }
        public string AsString(FamilyParameter p) { object v; return Values.TryGetValue(p.Definition.Name, out v) ? v as string : null; }
        public double? AsDouble(FamilyParameter p) { object v; return Values.TryGetValue(p.Definition.Name, out v) && v is double ? (double?)v : null; }
        public int? AsInteger(FamilyParameter p) { object v; return Values.TryGetValue(p.Definition.Name, out v) && v is int ? (int?)v : null; }
        public ElementId AsElementId(FamilyParameter p) { object v; return Values.TryGetValue(p.Definition.Name, out v) ? v as ElementId : null; }
        /// <summary>
        /// The stored value is converted as is in invariant culture, without the unit formatting
        /// that Revit applies.
        /// </summary>
        public string AsValueString(FamilyParameter p) { object v; return Values.TryGetValue(p.Definition.Name, out v) ? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) : null; }
    }

    public partial class FamilyTypeSet : List<FamilyType>
    {
        public int Size { get { return Count; } }
        public bool IsEmpty { get { return Count == 0; } }
    }

    public partial class FamilyManager
    {
        private readonly Document _doc;
        private readonly FamilyParameterSet _parameters = new FamilyParameterSet();
        private readonly FamilyTypeSet _types = new FamilyTypeSet();
        internal FamilyManager(Document doc) { _doc = doc; }

        public FamilyParameterSet Parameters { get { var s = new FamilyParameterSet(); s.AddRange(_parameters); return s; } }
        public IList<FamilyParameter> GetParameters() { return _parameters.ToList(); }
        public FamilyTypeSet Types { get { var s = new FamilyTypeSet(); s.AddRange(_types); return s; } }
        public FamilyType CurrentType { get; set; }

        public FamilyParameter get_Parameter(string name) { return _parameters.FirstOrDefault(p => p.Definition.Name == name); }
        public FamilyParameter get_Parameter(Guid guid) { return _parameters.FirstOrDefault(p => p.IsShared && p.GUID == guid); }

        public FamilyType NewType(string name)
        {
            // No check is made for a type name already in use, whereas Revit throws an
            // ArgumentException for a duplicate name.
            _doc.RequireTransaction();
            var t = new FamilyType(name);
            _types.Add(t);
            CurrentType = t;
            return t;
        }

        public FamilyParameter AddParameter(string name, ForgeTypeId group, ForgeTypeId spec, bool isInstance)
        {
            // A name that another family parameter already uses is accepted here, whereas Revit
            // rejects it with an exception.
            _doc.RequireTransaction();
            var p = new FamilyParameter(new InternalDefinition(name, spec) { GroupTypeId = group }, isInstance);
            _parameters.Add(p);
            return p;
        }

        public FamilyParameter AddParameter(ExternalDefinition definition, ForgeTypeId group, bool isInstance)
        {
            // The group argument is ignored in this stub, whereas Revit places the shared
            // parameter in that parameter group.
            _doc.RequireTransaction();
            var p = new FamilyParameter(definition, isInstance);
            _parameters.Add(p);
            return p;
        }

        public void RemoveParameter(FamilyParameter p) { _doc.RequireTransaction(); _parameters.Remove(p); foreach (var t in _types) t.Values.Remove(p.Definition.Name); }

        private void SetValue(FamilyParameter p, object value)
        {
            _doc.RequireTransaction();
            if (CurrentType == null) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The family has no current type.");
            // Any value is stored whatever the parameter's StorageType or formula, whereas Revit
            // throws when the value's type does not match the parameter's storage type.
            CurrentType.Values[p.Definition.Name] = value;
        }

        public void Set(FamilyParameter p, string value) { SetValue(p, value); }
        public void Set(FamilyParameter p, double value) { SetValue(p, value); }
        public void Set(FamilyParameter p, int value) { SetValue(p, value); }
        public void Set(FamilyParameter p, ElementId value) { SetValue(p, value); }
        /// <summary>
        /// The formula is stored without being parsed, whereas Revit validates it and throws on an
        /// invalid formula.
        /// </summary>
        public bool SetFormula(FamilyParameter p, string formula) { _doc.RequireTransaction(); p.Formula = formula; return true; }
        /// <summary>
        /// This and MakeType change the parameter without RequireTransaction, whereas Revit needs
        /// an open transaction for them.
        /// </summary>
        public void MakeInstance(FamilyParameter p) { p.IsInstance = true; }
        public void MakeType(FamilyParameter p) { p.IsInstance = false; }
    }
}

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        private readonly Autodesk.Revit.DB.Document _doc;
        internal Document(Autodesk.Revit.DB.Document doc) { _doc = doc; }

        public Options NewGeometryOptions() { return new Options(); }

        public ModelCurve NewModelCurve(Curve curve, SketchPlane plane)
        {
            _doc.RequireTransaction();
            return _doc.AddElement(new ModelCurve { Location = new LocationCurve(curve), SketchPlane = plane, Category = Category.GetCategory(_doc, BuiltInCategory.OST_Lines) });
        }

        public DetailCurve NewDetailCurve(Autodesk.Revit.DB.View view, Curve curve)
        {
            _doc.RequireTransaction();
            return _doc.AddElement(new DetailCurve { Location = new LocationCurve(curve), OwnerViewId = view.Id, Category = Category.GetCategory(_doc, BuiltInCategory.OST_Lines) });
        }

        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Autodesk.Revit.DB.Structure.StructuralType structuralType)
        {
            return NewInstance(symbol, new LocationPoint(location), ElementId.InvalidElementId, ElementId.InvalidElementId, structuralType);
        }

        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Autodesk.Revit.DB.View view)
        {
            return NewInstance(symbol, new LocationPoint(location), ElementId.InvalidElementId, view.Id, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
        }

        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Level level, Autodesk.Revit.DB.Structure.StructuralType structuralType)
        {
            var i = NewInstance(symbol, new LocationPoint(location), ElementId.InvalidElementId, ElementId.InvalidElementId, structuralType);
            i.LevelId = level.Id;
            return i;
        }

        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, Autodesk.Revit.DB.Structure.StructuralType structuralType)
        {
            return NewInstance(symbol, new LocationPoint(location), host.Id, ElementId.InvalidElementId, structuralType);
        }

        public FamilyInstance NewFamilyInstance(Line line, FamilySymbol symbol, Autodesk.Revit.DB.View view)
        {
            return NewInstance(symbol, new LocationCurve(line), ElementId.InvalidElementId, view.Id, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
        }

        private FamilyInstance NewInstance(FamilySymbol symbol, Location location, ElementId hostId, ElementId viewId, Autodesk.Revit.DB.Structure.StructuralType structuralType)
        {
            // The symbol's active state is not checked, whereas Revit refuses to place an instance
            // of a symbol that has not been activated.
            _doc.RequireTransaction();
            var instance = _doc.AddElement(symbol is AnnotationSymbolType ? new AnnotationSymbol() : new FamilyInstance());
            instance.Name = symbol.Name; instance.Category = symbol.Category; instance.Location = location; instance.HostId = hostId; instance.OwnerViewId = viewId; instance.StructuralType = structuralType;
            instance.TypeId = symbol.Id;
            // The instance carries the instance parameters of its family and type.
            foreach (var holder in new[] { symbol.Family?.InstanceParameters, symbol.InstanceParameters }.Where(h => h != null))
                Autodesk.Revit.DB.Document.CopyParameters(holder, instance);
            return instance;
        }

        public CategorySet NewCategorySet() { return new CategorySet(); }
        public CurveArray NewCurveArray() { return new CurveArray(); }
        public XYZ NewXYZ(double x, double y, double z) { return new XYZ(x, y, z); }
    }

    public partial class FamilyItemFactory : Document
    {
        internal FamilyItemFactory(Autodesk.Revit.DB.Document doc) : base(doc) { }
    }
}
