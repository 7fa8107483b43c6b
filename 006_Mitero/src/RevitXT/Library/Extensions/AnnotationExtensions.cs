/*
 * Helpers that the 007 Annotation tools call: changing the letter case of a text while the parts
 * that match one of the exception patterns (regular expressions) keep their case.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Mitero.RevitXT.Library.Extensions
{
    public static class AnnotationExtensions
    {
        /// <summary>
        /// The text in upper case, but for the parts that match an exception pattern.
        /// </summary>
        public static string ToUpper(this string text, List<string> exceptions)
        {
            return ChangeCase(text, exceptions, true);
        }

        /// <summary>
        /// The text in lower case, but for the parts that match an exception pattern.
        /// </summary>
        public static string ToLower(this string text, List<string> exceptions)
        {
            return ChangeCase(text, exceptions, false);
        }

        private static string ChangeCase(string text, List<string> exceptions, bool upper)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            var keep = new bool[text.Length];
            foreach (string pattern in exceptions)
                foreach (Match m in Regex.Matches(text, pattern))
                    for (int i = m.Index; i < m.Index + m.Length; i++)
                        keep[i] = true;

            var chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
                if (!keep[i])
                    chars[i] = upper ? char.ToUpper(chars[i]) : char.ToLower(chars[i]);
            return new string(chars);
        }
    }
}

namespace Mitero.RevitXT.Library
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;

    /// <summary>
    /// Setting an element's parameter, named by the add-in's parameter or by its name, from a value
    /// of any storage type; moving an element; zooming the active view to fit.
    /// </summary>
    public static class AnnotationElementExtensions
    {
        public static Parameter get_Parameter(this Element element, Mitero_Parameter parameter)
        {
            return Parameters.get_Parameter(element, parameter);
        }

        public static bool set_Parameter(this Element element, Mitero_Parameter parameter, object value)
        {
            return SetValue(Parameters.get_Parameter(element, parameter), value);
        }

        public static bool set_Parameter(this Element element, string name, object value)
        {
            return SetValue(element.LookupParameter(name), value);
        }

        private static bool SetValue(Parameter p, object value)
        {
            if (p == null || p.IsReadOnly)
                return false;
            switch (p.StorageType)
            {
                case StorageType.Integer:
                    if (value is int i) return p.Set(i);
                    if (value is bool b) return p.Set(b ? 1 : 0);
                    break;
                case StorageType.Double:
                    if (value is double d) return p.Set(d);
                    if (value is int di) return p.Set((double)di);
                    break;
                case StorageType.ElementId:
                    if (value is ElementId id) return p.Set(id);
                    break;
                case StorageType.String:
                    return p.Set(System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }
            return value is string s && Parameters.SetParameterValue(p, s);
        }

        public static void MoveElementX(this Element e, Document doc, XYZ translation)
        {
            if (!translation.IsZeroLength())
                ElementTransformUtils.MoveElement(doc, e.Id, translation);
        }
    }

    public static class Zoom
    {
        /// <summary>
        /// Zooms the active view to fit its content.
        /// </summary>
        public static void ToFit(UIDocument uidoc)
        {
            foreach (UIView uiview in uidoc.GetOpenUIViews())
                if (uiview.ViewId == uidoc.ActiveView.Id)
                    uiview.ZoomToFit();
        }
    }
}
