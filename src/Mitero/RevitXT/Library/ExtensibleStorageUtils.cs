/*
 * Text kept on an element in extensible storage: one schema per GUID, holding string fields.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Mitero.RevitXT.Library
{
    public static class ExtensibleStorageUtils
    {
        /// <summary>
        /// Stores the value in the element under the schema of the GUID, which is made on first
        /// use with the field and its documentation. Runs inside a transaction.
        /// </summary>
        public static void SetDataToElement(Guid guid, string fieldName, string documentation, string value, Element element, AccessLevel accessLevel = AccessLevel.Public)
        {
            var schema = Schema.Lookup(guid);
            if (schema == null)
            {
                var builder = new SchemaBuilder(guid);
                builder.SetReadAccessLevel(accessLevel);
                builder.SetWriteAccessLevel(accessLevel);
                builder.SetSchemaName("Mitero_" + guid.ToString("N"));
                builder.SetDocumentation(documentation);
                builder.AddSimpleField(fieldName, typeof(string));
                schema = builder.Finish();
            }

            var entity = new Entity(schema);
            entity.Set(schema.GetField(fieldName), value);
            element.SetEntity(entity);
        }

        /// <summary>
        /// The value stored in the element under the GUID's schema, or null when there is none.
        /// </summary>
        public static string GetDataFromElement(Guid guid, string fieldName, Element element)
        {
            var schema = Schema.Lookup(guid);
            if (schema == null || schema.GetField(fieldName) == null)
            {
                return null;
            }

            var entity = element.GetEntity(schema);
            return entity.IsValid() ? entity.Get<string>(schema.GetField(fieldName)) : null;
        }
    }
}
