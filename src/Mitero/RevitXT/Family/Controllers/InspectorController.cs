/*
 * Lists every parameter of every currently selected element so they can be shown in a tree grouped
 * by element. Only ReadData does work. The settings, save, execute and filter overrides are empty.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Family.Models;
using Mitero.RevitXT.Library.Controllers;
using System.Collections.Generic;

namespace Mitero.RevitXT.Family.Controllers
{
    internal class InspectorController : RvtController
    {
        public List<InspectorModel> ModelElements { get; set; }
        public List<InspectorModel> FilteredElements { get; set; }
        public List<InspectorModel> SelectedElements { get; set; }
        public string TreeViewDisplayMembers { get; set; }
        public string TreeViewGroupingMembers { get; set; }

        public InspectorController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<InspectorModel>();
            // The display members are the parameter-name and value property names joined with a
            // comma. The tree groups rows by the element-name property.
            TreeViewDisplayMembers = InspectorModel.PARAMETER_NAME_PROPERTY + "," + InspectorModel.VALUE_PROPERTY;
            TreeViewGroupingMembers = InspectorModel.ELEMENT_NAME_PROPERTY;
        }

        public override void LoadSettings()
        {
        }

        public override void SaveSettings()
        {
        }

        public override void Execute()
        {
        }

        // Every parameter of the selected elements
        public override void ReadData()
        {
            ModelElements.Clear();
            // One InspectorModel is created per parameter, so an element with 40 parameters adds
            // 40 rows that share its element name.
            foreach (ElementId id in RvtSelection.GetElementIds())
            {
                Element element = Doc.GetElement(id);
                foreach (Parameter parameter in element.Parameters)
                    ModelElements.Add(new InspectorModel(element, parameter));
            }
            // FilteredElements is assigned the same list instance, not a copy, so both properties
            // show the same rows.
            FilteredElements = ModelElements;
        }

        public override void SaveData()
        {
        }

        public override void FilterData(string filter)
        {
        }

        public override void CheckedToSelected(int i)
        {
        }
    }
}
