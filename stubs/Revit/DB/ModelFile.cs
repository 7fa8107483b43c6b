/*
 * Stand-in only (no Revit counterpart): opens and saves the plain JSON model file that stands for
 * a Revit document. The format is described in README.md:
 *   { "title": "...", "family": false, "activeView": 3, "sharedParameters": "file.txt",
 *     "elements": [ { "id": 10, "class": "Wall", "category": "OST_Walls", "name": "...",
 *       "type": 2, "level": 1, "location": [x,y,z] or {"start": [..], "end": [..]},
 *       "bbox": {"min": [..], "max": [..]},
 *       "parameters": { "Comments": "text", "ALL_MODEL_MARK": "W1",
 *                       "Length": {"value": 10.0, "spec": "Length", "readonly": true},
 *                       "Material": {"value": 7, "spec": "Reference.Material"} },
 *       "instanceParameters": { ... the parameters, as above, that a family's or type's instances carry },
 *       "<Property>": value } ] }
 * Any other key sets the element's property of that name (e.g. "Elevation", "ViewType",
 * "SheetNumber", "Text", "OwnerViewId", "HostId", "FamilyId", "ViewId").
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Autodesk.Revit.DB
{
    public static partial class ModelFile
    {
        private static readonly string[] Known = { "id", "class", "category", "name", "type", "level", "location", "bbox", "parameters", "instanceParameters" };

        public static Document Open(Autodesk.Revit.ApplicationServices.Application app, string path)
        {
            var root = JObject.Parse(File.ReadAllText(path));
            var doc = new Document(app, (string)root["title"] ?? Path.GetFileNameWithoutExtension(path), (bool?)root["family"] ?? false) { PathName = Path.GetFullPath(path) };
            if (root["sharedParameters"] != null) app.SharedParametersFilename = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), (string)root["sharedParameters"]);
            foreach (JObject e in (JArray)root["elements"] ?? new JArray())
            {
                var type = typeof(Element).Assembly.GetTypes().FirstOrDefault(t => t.Name == ((string)e["class"] ?? "Element") && typeof(Element).IsAssignableFrom(t));
                if (type == null) throw new InvalidDataException("Unknown element class " + e["class"]);
                var element = (Element)Activator.CreateInstance(type, true);
                element.Id = new ElementId((long)e["id"]);
                element.Name = (string)e["name"] ?? string.Empty;
                if (e["category"] != null) element.Category = Category.GetCategory(doc, (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), (string)e["category"]));
                if (e["type"] != null) element.TypeId = new ElementId((long)e["type"]);
                if (e["level"] != null) element.LevelId = new ElementId((long)e["level"]);
                if (e["location"] is JArray) element.Location = new LocationPoint(Point(e["location"]));
                else if (e["location"] != null) element.Location = new LocationCurve(Line.CreateBound(Point(e["location"]["start"]), Point(e["location"]["end"])));
                if (e["bbox"] != null) element.BoundingBox = new BoundingBoxXYZ { Min = Point(e["bbox"]["min"]), Max = Point(e["bbox"]["max"]) };
                foreach (var p in ((JObject)e["parameters"] ?? new JObject()).Properties()) AddParameter(element, p.Name, p.Value);
                if (e["instanceParameters"] != null)
                {
                    element.InstanceParameters = new Element();
                    foreach (var p in ((JObject)e["instanceParameters"]).Properties()) AddParameter(element.InstanceParameters, p.Name, p.Value);
                }
                foreach (var p in e.Properties().Where(p => !Known.Contains(p.Name))) SetProperty(element, p.Name, p.Value);
                doc.AddElement(element);
            }
            if (root["activeView"] != null) doc.ActiveView = doc.GetElement(new ElementId((long)root["activeView"])) as View;
            doc.IsModified = false;
            return doc;
        }

        private static XYZ Point(JToken t) { return new XYZ((double)t[0], (double)t[1], (double)t[2]); }

        private static void AddParameter(Element element, string name, JToken value)
        {
            var spec = value.Type == JTokenType.Object ? (string)value["spec"] : null;
            var raw = value.Type == JTokenType.Object ? value["value"] : value;
            ForgeTypeId dataType = spec != null ? SpecOf(spec)
                : raw.Type == JTokenType.Integer ? SpecTypeId.Int.Integer
                : raw.Type == JTokenType.Boolean ? SpecTypeId.Boolean.YesNo
                : raw.Type == JTokenType.Float ? SpecTypeId.Number : SpecTypeId.String.Text;
            BuiltInParameter bip;
            Definition definition;
            if (value.Type == JTokenType.Object && value["shared"] != null) definition = new ExternalDefinition(name, dataType, new Guid((string)value["shared"]));
            else if (Enum.TryParse(name, out bip)) definition = new InternalDefinition(name, dataType) { BuiltInParameter = bip, Id = new ElementId(bip) };
            else definition = new InternalDefinition(name, dataType);
            var parameter = element.AddParameter(definition, raw.Type == JTokenType.Null ? null : ((JValue)raw).Value);
            parameter.IsReadOnly = value.Type == JTokenType.Object && ((bool?)value["readonly"] ?? false);
        }

        /// <summary>
        /// A SpecTypeId by its name, nested ones with a dot (Length, Reference.Material).
        /// </summary>
        private static ForgeTypeId SpecOf(string name)
        {
            var type = typeof(SpecTypeId);
            var parts = name.Split('.');
            if (parts.Length == 2) type = type.GetNestedType(parts[0]);
            return (ForgeTypeId)type.GetProperty(parts[parts.Length - 1]).GetValue(null);
        }

        private static void SetProperty(Element element, string name, JToken value)
        {
            var property = element.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
            if (property == null) throw new InvalidDataException(element.GetType().Name + " has no property " + name);
            var t = property.PropertyType;
            object v = t == typeof(ElementId) ? new ElementId((long)value)
                : t == typeof(XYZ) ? Point(value)
                : t.IsEnum ? Enum.Parse(t, (string)value)
                : value.ToObject(t);
            property.SetValue(element, v);
        }

        /// <summary>
        /// A category's name: its built-in name without OST_, its words spaced (OST_GenericModel gives Generic Model).
        /// </summary>
        public static string CategoryName(BuiltInCategory category)
        {
            // Revit's own category names do not always follow this rule. For example, the category
            // of OST_GenericModel is called Generic Models there, not Generic Model.
            return Regex.Replace(category.ToString().Replace("OST_", ""), "(?<=[a-z])(?=[A-Z])", " ");
        }

        /// <summary>
        /// The document's elements and parameters, one element a line.
        /// </summary>
        public static string Describe(Document doc)
        {
            return string.Join(Environment.NewLine, doc.All.Select(e => e + (e.Category == null ? "" : " [" + e.Category.Name + "]")
                + string.Concat(e.GetOrderedParameters().Where(p => p.HasValue).Select(p => " " + p.Definition.Name + "=" + (p.AsValueString() ?? "")))));
        }

        public static void Save(Document doc, string path)
        {
            var elements = new JArray(doc.All.Select(e =>
            {
                var o = new JObject { ["id"] = e.Id.Value, ["class"] = e.GetType().Name, ["name"] = e.Name };
                if (e.Category != null) o["category"] = e.Category.BuiltInCategory.ToString();
                if (e.TypeId != ElementId.InvalidElementId) o["type"] = e.TypeId.Value;
                if (e.LevelId != ElementId.InvalidElementId) o["level"] = e.LevelId.Value;
                var parameters = new JObject();
                foreach (var p in e.GetOrderedParameters().Where(p => p.HasValue))
                    parameters[p.Definition.Name] = p.StorageType == StorageType.String ? (JToken)p.AsString() : p.StorageType == StorageType.Double ? p.AsDouble() : p.StorageType == StorageType.Integer ? p.AsInteger() : p.AsElementId().Value;
                o["parameters"] = parameters;
                return o;
            }));
            File.WriteAllText(path, new JObject { ["title"] = doc.Title, ["family"] = doc.IsFamilyDocument, ["elements"] = elements }.ToString());
        }
    }
}
