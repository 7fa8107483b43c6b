/*
 * Lists the rooms, spaces or areas of one category that are not placed, and deletes those the
 * cleanup dialog hands over as checked.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Analysis;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.RevitXT.Family.Controllers
{
    internal class RoomCleanupController : RvtController
    {
        private BuiltInCategory _category;

        public List<RoomData> ModelElements { get; set; }
        public List<RoomData> FilteredElements { get; set; }
        public List<RoomData> SelectedElements { get; set; }

        internal RoomCleanupController(UIApplication uiapp, BuiltInCategory category) : base(uiapp)
        {
            _category = category;
            ModelElements = new List<RoomData>();
            FilteredElements = new List<RoomData>();
            SelectedElements = new List<RoomData>();
        }

        public bool IsAreaObject()
        {
            return _category == BuiltInCategory.OST_Areas;
        }

        public override void Execute()
        {
            foreach (RoomData rd in SelectedElements)
            {
                try
                {
                    Doc.Delete(rd.RvtElement.Id);
                }
                catch (Exception e)
                {
                    Logs.Add(new LogModel(e.Message, LogLevel.Exception));
                }
            }
        }

        public override void ReadData()
        {
            foreach (Element e in new FilteredElementCollector(Doc).OfCategory(_category).WhereElementIsNotElementType().ToElements())
            {
                RoomData rd = null;
                if (e is Room room) rd = new RoomData(room);
                else if (e is Space space) rd = new RoomData(space);
                else if (e is Area area) rd = new RoomData(area);

                if (rd != null && rd.IsUnrefrenced)
                {
                    ModelElements.Add(rd);
                }
            }
        }

        public override void FilterData(string filter)
        {
            if (filter.IsEmpty())
            {
                FilteredElements = ModelElements;
            }
            else
            {
                FilteredElements = ModelElements.Where(m => m.Description.ContainsIgnoreCase(filter)).ToList();
            }
        }

        public void CheckedToSelected(RoomData rd)
        {
            SelectedElements.Add(rd);
        }
    }
}
