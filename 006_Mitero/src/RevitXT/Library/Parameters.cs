/*
 * Reading and writing a parameter's value as text, whatever its storage type.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library.Extensions;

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
        /// Sets the value from text through ParameterExtension.SetParameterValue, with the
        /// regional decimal separator.
        /// </summary>
        public static bool SetParameterValue(Parameter param, string value)
        {
            return param.SetParameterValue(value, Mitero.Library.RegionalSettings.DecimalSeparator());
        }

        /// <summary>
        /// The element's parameter that the add-in's parameter names: a built-in one by its
        /// built-in id, any other by its name.
        /// </summary>
        public static Parameter get_Parameter(Element element, Mitero_Parameter parameter)
        {
            return parameter.IsBuiltin ? element.get_Parameter(parameter.Parameter) : element.LookupParameter(parameter.Name);
        }

        public static bool set_Parameter(Element element, Mitero_Parameter parameter, string value)
        {
            var p = get_Parameter(element, parameter);
            return p != null && SetParameterValue(p, value);
        }

        /// <summary>
        /// Makes the add-in's parameter a project parameter of its category, unless the project
        /// has it already.
        /// </summary>
        public static void CreateInstanceParameter(UIApplication uiapp, Mitero_Parameter parameter, bool instance)
        {
            var doc = uiapp.ActiveUIDocument.Document;
            var categories = uiapp.Application.Create.NewCategorySet();
            categories.Insert(doc.Settings.Categories.get_Item(parameter.Category));
            if (!doc.ParameterBindings.Contains(new ExternalDefinition(parameter.Name, parameter.Type, System.Guid.Empty)))
            {
                InternalLibrary.Parameters.RawCreateProjectParameter(uiapp, parameter.Name, parameter.Type, parameter.Visible, categories, parameter.Group, instance);
            }
        }
    }
}
