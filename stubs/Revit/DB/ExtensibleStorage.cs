/*
 * Stand-in for the Revit API extensible storage: schemas of simple fields, and entities of a
 * schema kept on elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum AccessLevel { Public, Vendor, Application }

    public partial class Field
    {
        internal Field(Schema schema, string name, Type valueType) { Schema = schema; FieldName = name; ValueType = valueType; }
        public Schema Schema { get; private set; }
        public string FieldName { get; private set; }
        public Type ValueType { get; private set; }
    }

    public partial class Schema
    {
        private static readonly Dictionary<Guid, Schema> Registered = new Dictionary<Guid, Schema>();
        internal readonly List<Field> Fields = new List<Field>();

        internal Schema(Guid guid) { GUID = guid; }
        public Guid GUID { get; private set; }
        public string SchemaName { get; internal set; }
        public string Documentation { get; internal set; }
        public AccessLevel ReadAccessLevel { get; internal set; }
        public AccessLevel WriteAccessLevel { get; internal set; }

        public static Schema Lookup(Guid guid) { lock (Registered) { Schema s; return Registered.TryGetValue(guid, out s) ? s : null; } }
        internal static void Register(Schema schema) { lock (Registered) Registered[schema.GUID] = schema; }
        public Field GetField(string name) { return Fields.FirstOrDefault(f => f.FieldName == name); }
        public IList<Field> ListFields() { return Fields.ToList(); }
    }

    public partial class FieldBuilder
    {
        internal FieldBuilder() { }
        /// <summary>
        /// The documentation is dropped in this stub, while Revit's FieldBuilder stores it on the
        /// field.
        /// </summary>
        public FieldBuilder SetDocumentation(string documentation) { return this; }
    }

    public partial class SchemaBuilder
    {
        private readonly Schema _schema;
        public SchemaBuilder(Guid guid) { _schema = new Schema(guid); }
        public SchemaBuilder SetSchemaName(string name) { _schema.SchemaName = name; return this; }
        public SchemaBuilder SetDocumentation(string documentation) { _schema.Documentation = documentation; return this; }
        public SchemaBuilder SetReadAccessLevel(AccessLevel level) { _schema.ReadAccessLevel = level; return this; }
        public SchemaBuilder SetWriteAccessLevel(AccessLevel level) { _schema.WriteAccessLevel = level; return this; }
        /// <summary>
        /// The vendor id is ignored in this stub, while Revit records it on the schema.
        /// </summary>
        public SchemaBuilder SetVendorId(string vendorId) { return this; }
        public FieldBuilder AddSimpleField(string name, Type type) { _schema.Fields.Add(new Field(_schema, name, type)); return new FieldBuilder(); }
        public Schema Finish()
        {
            if (Schema.Lookup(_schema.GUID) != null) throw new Autodesk.Revit.Exceptions.InvalidOperationException("A schema with this GUID already exists.");
            Schema.Register(_schema);
            return _schema;
        }
    }

    public partial class Entity
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }
        public Schema Schema { get; private set; }
        public bool IsValid() { return Schema != null; }
        public void Set<T>(Field field, T value) { Set(field.FieldName, value); }
        public void Set<T>(string fieldName, T value)
        {
            if (Schema.GetField(fieldName) == null) throw new Autodesk.Revit.Exceptions.ArgumentException("The schema has no field " + fieldName + ".");
            // Any value is stored whatever the field's ValueType, while Revit rejects a value type
            // that does not match the field.
            _values[fieldName] = value;
        }
        public T Get<T>(Field field) { return Get<T>(field.FieldName); }
        public T Get<T>(string fieldName) { object v; return _values.TryGetValue(fieldName, out v) ? (T)v : default(T); }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        private readonly Dictionary<Guid, ExtensibleStorage.Entity> _entities = new Dictionary<Guid, ExtensibleStorage.Entity>();

        public ExtensibleStorage.Entity GetEntity(ExtensibleStorage.Schema schema)
        {
            ExtensibleStorage.Entity e;
            return _entities.TryGetValue(schema.GUID, out e) ? e : new ExtensibleStorage.Entity();
        }

        public void SetEntity(ExtensibleStorage.Entity entity)
        {
            if (Document != null) Document.RequireTransaction();
            _entities[entity.Schema.GUID] = entity;
        }

        /// <summary>
        /// Unlike SetEntity, this removes the entity without asking the document for a transaction,
        /// which Revit requires for any change to an element.
        /// </summary>
        public bool DeleteEntity(ExtensibleStorage.Schema schema) { return _entities.Remove(schema.GUID); }
    }
}
