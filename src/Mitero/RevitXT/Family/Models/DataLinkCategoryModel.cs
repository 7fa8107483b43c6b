using System.Reflection;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Family.Models
{
    /// <summary>
    /// A parameter offered in the data-link category tree: its kind (instance or type), group and name.
    /// </summary>
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class DataLinkCategoryModel
    {
        public bool IsInstance { get; set; }
        public string ParameterType { get; set; }
        public string ParameterGroup { get; set; }
        public string ParameterName { get; set; }

        public DataLinkCategoryModel(Parameter p, bool isInstance, string parameterType)
        {
            IsInstance = isInstance;
            ParameterType = parameterType;
            ParameterGroup = LabelUtils.GetLabelForGroup(p.Definition.GetGroupTypeId());
            ParameterName = p.Definition.Name;
        }

        // One entry per kind, group and name
        public string ComparisonString()
        {
            return $"{ParameterType}.{ParameterGroup}.{ParameterName}";
        }
    }
}
