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
                e.MoveElement(doc, translation);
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

namespace Mitero.RevitXT.Library.Extensions
{
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;

    public static partial class ElemExtensions
    {
        public static void MoveElement(Element e, Document doc, XYZ translation)
        {
            RevitExtensions.MoveElement(e, doc, translation);
        }
    }

    /// <summary>
    /// Adding to and clearing the selection, and the boxes of
    /// elements in the coordinates of a view.
    /// </summary>
    public static class AnnotationViewExtensions
    {
        /// <summary>
        /// Rotates the element by the angle about the axis through the point.
        /// </summary>
        public static void RotateElement(this Element e, Document doc, XYZ point, XYZ axis, double angle)
        {
            ElementTransformUtils.RotateElement(doc, e.Id, Line.CreateUnbound(point, axis), angle);
        }

        public static List<ScheduleSheetInstance> GetScheduleSheetInstances(this Document doc)
        {
            return Views.GetScheduleSheetInstances(doc);
        }

        public static void SelectionSetAdd(this UIDocument uidoc, Element element)
        {
            var ids = uidoc.Selection.GetElementIds().ToList();
            if (!ids.Contains(element.Id))
                ids.Add(element.Id);
            uidoc.Selection.SetElementIds(ids);
        }

        public static void SelectionSetClear(this UIDocument uidoc)
        {
            uidoc.Selection.SetElementIds(new List<ElementId>());
        }

        /// <summary>
        /// From the view's coordinates (right, up, view direction) to the model's.
        /// </summary>
        public static Transform GetViewTransform(this View view)
        {
            var t = Transform.Identity;
            t.Origin = view.Origin;
            t.BasisX = view.RightDirection;
            t.BasisY = view.UpDirection;
            t.BasisZ = view.ViewDirection;
            return t;
        }

        /// <summary>
        /// The element's box in the view's coordinates, or null when it has none.
        /// </summary>
        public static BoundingBoxXYZ GetAlignedBoundingBox(this Element element, View view)
        {
            var box = element.get_BoundingBox(view);
            if (box == null)
                return null;
            var toView = view.GetViewTransform().Inverse;
            var corners = new List<XYZ>();
            foreach (double x in new[] { box.Min.X, box.Max.X })
                foreach (double y in new[] { box.Min.Y, box.Max.Y })
                    foreach (double z in new[] { box.Min.Z, box.Max.Z })
                        corners.Add(toView.OfPoint(new XYZ(x, y, z)));
            return new BoundingBoxXYZ
            {
                Min = new XYZ(corners.Min(p => p.X), corners.Min(p => p.Y), corners.Min(p => p.Z)),
                Max = new XYZ(corners.Max(p => p.X), corners.Max(p => p.Y), corners.Max(p => p.Z))
            };
        }
    }
}

namespace Mitero.Library.Extensions
{
    using System.Linq;

    /// <summary>
    /// Number conversions with a default, and the next mark of an alphabetic or numeric sequence.
    /// </summary>
    public static class AnnotationStringExtensions
    {
        /// <summary>
        /// Whether the text holds a character that Revit does not allow in names.
        /// </summary>
        public static bool ContainsInvalidSheetCharactersEx(this string value)
        {
            return value != null && value.IndexOfAny("\\:{}[]|;<>?`~".ToCharArray()) >= 0;
        }

        /// <summary>
        /// The text with only its letters, digits, blanks, underscores and hyphens.
        /// </summary>
        public static string RemoveAllSpecialCharacters(this string value)
        {
            return new string(value.Where(c => char.IsLetterOrDigit(c) || c == ' ' || c == '_' || c == '-').ToArray());
        }

        public static int ToInt(this decimal value)
        {
            return (int)value;
        }

        /// <summary>
        /// The next mark: A gives B, Z gives AA, A9 gives B0.
        /// </summary>
        public static string Increment(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return "A";
            var chars = value.ToCharArray();
            for (int i = chars.Length - 1; i >= 0; i--)
            {
                char c = chars[i];
                if (c == 'Z' || c == 'z' || c == '9')
                {
                    chars[i] = c == 'Z' ? 'A' : c == 'z' ? 'a' : '0';
                    if (i == 0)
                        return (c == '9' ? "1" : c == 'Z' ? "A" : "a") + new string(chars);
                }
                else if (char.IsLetterOrDigit(c))
                {
                    chars[i] = (char)(c + 1);
                    return new string(chars);
                }
                else
                {
                    return value + "A";
                }
            }
            return new string(chars);
        }

        /// <summary>
        /// The previous mark: B gives A, AA gives Z, B0 gives A9, A gives an empty text.
        /// </summary>
        public static string Decrement(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            var chars = value.ToCharArray();
            for (int i = chars.Length - 1; i >= 0; i--)
            {
                char c = chars[i];
                if (c == 'A' || c == 'a' || c == '0')
                {
                    chars[i] = c == 'A' ? 'Z' : c == 'a' ? 'z' : '9';
                    if (i == 0)
                        return new string(chars, 1, chars.Length - 1);
                }
                else if (char.IsLetterOrDigit(c))
                {
                    chars[i] = (char)(c - 1);
                    return new string(chars);
                }
                else
                {
                    return value.Substring(0, value.Length - 1);
                }
            }
            return new string(chars);
        }
    }
}
