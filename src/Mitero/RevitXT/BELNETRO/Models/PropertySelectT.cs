/*
 * Lists the property selection scopes: model, view, selection filter, selection or parameter
 * filter.
 */
using System.Xml.Serialization;
using Mitero.RevitXT.Library.Interfaces;
using Mitero.Library;

namespace Mitero.RevitXT.BELNETRO.Models
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public enum PropertySelectT { Model, View, SelectionFilter, Selection, ParameterFilter }
}
