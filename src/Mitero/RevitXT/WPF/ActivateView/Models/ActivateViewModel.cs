/*
 * Wraps a Revit element for the tree: it keeps the element, its id, the view object when the
 * element is a view, the view name, a readable view type label, and the document path and file
 * name. Description joins type and name and serves as node text, sort key and the saved last
 * choice. Name and ViewType are set only for views; for any other element they stay null.
 */
using Autodesk.Revit.DB;
using Newtonsoft.Json;
using Mitero.Library.Extensions;
using System.Reflection;
using System.IO;

// ReSharper disable once CheckNamespace
namespace Mitero.RevitXT.WPF.ActivateView.Models
{
    using View = Autodesk.Revit.DB.View;
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class ActivateViewModel
    {
        public Element RvtElement { get; set; }

        public ElementId Id { get; set; }
        public const string NAME_PROPERTY = "Name";
        public string Name { get; set; }

        public const string VIEW_TYPE_PROPERTY = "ViewType";
        public string ViewType { get; set; }

        public View ViewObj { get; set; }

        public const  string DESCRIPTION_PROPERTY = "Description";

        /// <summary>
        /// For example ViewType "Floor Plan" and Name "Level 1" give "Floor Plan: Level 1".
        /// </summary>
        public string Description
        {
            get { return $"{ViewType}: {Name}"; }
        }
        public const  string PATH_NAME_PROPERTY = "PathName";
        public string PathName { get; set; }

        public const string FILE_NAME_PROPERTY = "FileName";
        public string FileName { get; set; }

        public ActivateViewModel(Element element)
        {
            RvtElement = element;
            Id = RvtElement.Id;

            ViewObj = RvtElement as View;
            if (ViewObj != null)
            {
                Name = ViewObj.Name;
                // The enum name is split at capital letters and then passed to TranslateEnums, so
                // FloorPlan becomes a spaced label such as "Floor Plan".
                ViewType = ViewObj.ViewType.ToString().CamelCaseToString().TranslateEnums();
            }
            
            PathName = RvtElement.Document.PathName;
            // An unsaved document has an empty PathName, which gives an empty FileName.
            FileName = Path.GetFileName(PathName);
        }

        public ActivateViewModel()
        {
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
