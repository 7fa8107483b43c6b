/*
 * Reading and writing a parameter's value as text, whatever its storage type.
 */
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.Library
{
    public static class Parameters
    {
        /// <summary>
        /// The value as Revit shows it; a text parameter gives its text.
        /// </summary>
        public static string GetParameterValueString(Parameter param)
        {
            return param.StorageType == StorageType.String ? param.AsString() : param.AsValueString();
        }

        /// <summary>
        /// Sets the value from text: a text parameter takes it as it is, a number is read in the
        /// parameter's display unit, an element id as its number.
        /// </summary>
        public static bool SetParameterValue(Parameter param, string value)
        {
            switch (param.StorageType)
            {
                case StorageType.String:
                    return param.Set(value);
                case StorageType.Integer:
                    return param.Set(value.ToInt());
                case StorageType.ElementId:
                    return param.Set(new ElementId(value.ToLongEx(-1)));
                default:
                    return param.SetValueString(value);
            }
        }
    }
}
