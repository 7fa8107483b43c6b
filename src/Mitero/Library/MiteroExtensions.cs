/*
 * Extension helpers read and append XML attributes and sort a sequence by a property named at run
 * time. CustomSort builds the lambda p => p.<propertyName> as an expression tree, compiles it and
 * passes it to LINQ ordering. It returns a new list and leaves the source untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Linq.Expressions;

namespace Mitero.Library
{
    public static class MiteroExtensions
    {
        /// <summary>
        /// Returns def only when the attribute is absent; an attribute that is present but empty
        /// yields the empty string, not def.
        /// </summary>
        public static string GetAttributeValue(this XmlNode xn, string name, string def)
        {
            var attr = xn.Attributes[name];
            if (attr != null && attr.Value != null) return attr.Value;
            return def;
        }
        public static string GetAttributeValue(this XmlNode xn, string name)
        {
            return GetAttributeValue(xn, name, string.Empty);
        }
        /// <summary>
        /// The attribute is created by xdoc, which must be the node's owner document; appending
        /// replaces any attribute of the same name already on the node.
        /// </summary>
        public static void AppendAttributeValue(this XmlNode xn, XmlDocument xdoc, string name, string value)
        {
            var attr = xdoc.CreateAttribute(name);
            attr.Value = value;
            xn.Attributes.Append(attr);
        }

        /// <summary>
        /// Expression.Property throws ArgumentException if T has no property of that name, and
        /// building the lambda throws when the property's type cannot be returned as TPropertyType.
        /// Only the exact, case-sensitive "desc" sorts descending; null, "DESC" or anything else
        /// sorts ascending.
        /// </summary>
        public static List<T> CustomSort<T, TPropertyType>(this IEnumerable<T> collection, string propertyName, string sortOrder)
        {
            List<T> retList = null;
            var param = Expression.Parameter(typeof(T), "p");
            var prop = Expression.Property(param, propertyName);
            var sortExpression = Expression.Lambda<Func<T, TPropertyType>>(prop, param);

            if (!String.IsNullOrEmpty(sortOrder) && sortOrder == "desc")
            {
                retList = collection.OrderByDescending(sortExpression.Compile()).ToList();
            }
            else
            {
                retList = collection.OrderBy(sortExpression.Compile()).ToList();
            }

            return retList;
        }
        /// <summary>
        /// Works the same as the IEnumerable overload; a List argument binds here because this
        /// parameter type is more specific.
        /// </summary>
        public static List<T> CustomSort<T, TPropertyType>(this List<T> collection, string propertyName, string sortOrder)
        {
            List<T> retList = null;
            var param = Expression.Parameter(typeof(T), "p");
            var prop = Expression.Property(param, propertyName);
            var sortExpression = Expression.Lambda<Func<T, TPropertyType>>(prop, param);

            if (!String.IsNullOrEmpty(sortOrder) && sortOrder == "desc")
            {
                retList = collection.OrderByDescending(sortExpression.Compile()).ToList();
            }
            else
            {
                retList = collection.OrderBy(sortExpression.Compile()).ToList();
            }

            return retList;
        }

    }
}
