/*
 * Parses and rebuilds a dot-separated rule of the form category.applyTo.parameter, where any part
 * may be an asterisk wildcard. It then decides whether a given element parameter matches the rule.
 * The string constructor splits the text into the three properties, GetPropertyString joins them
 * back, and ShouldExport tests a parameter from category down to name.
 */
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Data;
using System;
using System.Text.RegularExpressions;

namespace Mitero.RevitXT.Family.Models
{
    /// <summary>
    /// Модель для правил копирования в буфер обмена
    /// </summary>
    internal class DataLinkParameterModel : ICloneable
    {
        public string CategoryName { get; set; } // * to get all available properties

        public string ApplyTo { get; set; } // * to get all available Instance/Type

        public string ParameterName { get; set; } // * to get all available parameters

        #region Properties Fields

        private string _delimeter = ".";
        /// <summary>
        /// This is the regex-escaped form of the dot, passed together with RegexOptions to the
        /// splitting helper.
        /// </summary>
        private string _splitDelimeter = @"\.";
        private string _asterisk = "*";

        #endregion Properties Fields

        internal DataLinkParameterModel()
        {
            CategoryName = string.Empty;
            ApplyTo = string.Empty;
            ParameterName = string.Empty;
        }

        public DataLinkParameterModel(string param)
        {
            CategoryName = string.Empty;
            ApplyTo = string.Empty;
            ParameterName = string.Empty;

            // param must not be null, and an empty string leaves all three parts empty. For
            // "Walls.Type.Width" the split gives three tokens: Walls, Type and Width. With four or
            // more tokens, the name is taken from the original text past the second delimiter, so
            // a name that contains a dot stays whole.
            if (param.Length > 0)
            {
                var tokens = param.Split(_splitDelimeter, RegexOptions.None);
                CategoryName = tokens[0]; // category
                if (tokens.Length > 1)
                    ApplyTo = tokens[1]; // applyTo
                if (tokens.Length == 3)
                    ParameterName = tokens[2]; // parameter
                else if (tokens.Length > 2)
                    ParameterName =
                        param.GetAfterNthOccurenceRex(_splitDelimeter, 2); // permit second . for names of shared parameter
            }
        }

        internal string GetPropertyString()
        {
            var output = CategoryName.ConcatWith(_delimeter);
            // Unset parts become an asterisk: empty ApplyTo gives "Walls.*" and drops any
            // parameter name, while ApplyTo "Type" with no name gives "Walls.Type.*".
            if (ApplyTo.IsNotEmpty())
            {
                output = output.ConcatWith(ApplyTo).ConcatWith(_delimeter);
                if (ParameterName.IsNotEmpty())
                    output = output.ConcatWith(ParameterName);
                else
                    output = output.ConcatWith(_asterisk);
            }
            else
            {
                output = output.ConcatWith(_asterisk);
            }

            return output;
        }

        internal bool ShouldExport(string categoryName, DataLinkData d, bool isInstance, string instanceString, string typeString)
        {
            // Parameters holding element ids are rejected first, unless they are a material,
            // phase, level or view, or are flagged AddToList.
            if (d.IsElementId && !d.IsMaterial && !d.IsPhase && !d.IsLevel && !d.IsView && !d.AddToList) return false;
            // A category wildcard accepts every parameter, whatever ApplyTo and ParameterName say.
            if (CategoryName.IsEqualTo(_asterisk)) return true;
            if (CategoryName.IsEqualTo(categoryName))
            {
                if (ApplyTo.IsEqualTo(_asterisk)) return true;
                // && binds tighter than ||, so instances are compared with instanceString and
                // types with typeString.
                if (isInstance && ApplyTo.IsEqualTo(instanceString) || !isInstance && ApplyTo.IsEqualTo(typeString))
                {
                    if (ParameterName.IsEqualTo(_asterisk)) return true;
                    return ParameterName.IsEqualTo(d.Name);
                }
            }

            return false;
        }

        public object Clone()
        {
            // A shallow copy is enough here because every field is a string.
            return MemberwiseClone();
        }
    }
}
