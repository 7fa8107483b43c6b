/*
 * Holds one parameter of one element as display strings for the inspector tree. The property names
 * are also kept as constants through nameof, so they always match the properties.
 */
using System.Reflection;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Family.Models
{
    // One parameter of an inspected element (absent from the sources, written from InspectorController).
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class InspectorModel
    {
        public const string ELEMENT_NAME_PROPERTY = nameof(ElementName);
        public const string PARAMETER_NAME_PROPERTY = nameof(ParameterName);
        public const string VALUE_PROPERTY = nameof(Value);
        public Element ElementObj { get; set; }
        public string ElementName { get; set; }
        public string ParameterName { get; set; }
        public string Value { get; set; }

        public InspectorModel(Element element, Parameter parameter)
        {
            ElementObj = element;
            // The id is added so that elements with equal names stay apart, for example "Wall 1
            // [12345]".
            ElementName = $"{element.Name} [{element.Id}]";
            ParameterName = parameter.Definition.Name;
            // String parameters keep their raw text, and all other storage types use Revit's
            // formatted value string.
            Value = parameter.StorageType == StorageType.String ? parameter.AsString() : parameter.AsValueString();
        }
    }
}
