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

        public override void ReadData()
        {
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
