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

        /// <summary>A value of the parameter's storage type (a number, an id) or text.</summary>
        public static bool set_Parameter(Element element, Mitero_Parameter parameter, object value)
        {
            return AnnotationElementExtensions.set_Parameter(element, parameter, value);
        }

        /// <summary>
        /// Makes the add-in's parameter an instance parameter of its category in the project,
        /// unless the project has it already and overwrite is off.
        /// </summary>
        public static void CreateInstanceParameter(UIApplication uiapp, Mitero_Parameter parameter, bool overwrite)
        {
            CreateProjectParameter(uiapp, parameter, overwrite, true);
        }

        public static void CreateTypeParameter(UIApplication uiapp, Mitero_Parameter parameter, bool overwrite)
        {
            CreateProjectParameter(uiapp, parameter, overwrite, false);
        }

        private static void CreateProjectParameter(UIApplication uiapp, Mitero_Parameter parameter, bool overwrite, bool instance)
        {
            var doc = uiapp.ActiveUIDocument.Document;
            var categories = uiapp.Application.Create.NewCategorySet();
            categories.Insert(doc.Settings.Categories.get_Item(parameter.Category));
            if (overwrite || !doc.ParameterBindings.Contains(new ExternalDefinition(parameter.Name, parameter.Type, System.Guid.Empty)))
            {
                InternalLibrary.Parameters.RawCreateProjectParameter(uiapp, parameter.Name, parameter.Type, parameter.Visible, categories, parameter.Group, instance);
            }
        }

        /// <summary>
        /// Lets the values of the shared parameter vary between group instances, or not.
        /// </summary>
        public static void SetInstanceParamVaryBetweenGroupsBehaviour(Document doc, System.Guid guid, bool allowVary)
        {
            var parameter = SharedParameterElement.Lookup(doc, guid);
            if (parameter != null) parameter.GetDefinition().SetAllowVaryBetweenGroups(doc, allowVary);
        }
    }
}
