/*
 * Renumbers element marks within each room, building each mark from the room number plus a letter
 * or number sequence. Execute collects rooms and instances of the category in Bic, from the active
 * view or the whole model as UiModel.ActiveView chooses, and matches instances to each room. It
 * then sorts each room's instances and hands out marks built by NextMark, keeping marks that
 * already fit the sequence. UiModel holds the options and is stored as JSON in user settings
 * through LoadSettings and SaveSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Annotation.Models;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.Library.Extensions;
using newtonsoft = Newtonsoft.Json;

namespace Mitero.RevitXT.Annotation.Controllers
{
    class MarkByRoomController : RvtController
    {
        public BuiltInCategory Bic { get; set; }
        public List<CategoryData> Categories { get; set; }
        public List<RoomModel> ModelRooms { get; set; }
        public List<DoorModel> ModelDoors { get; set; }
        public string DisplayMember { get; set; }
        public UiMarkByRoomModel UiModel { get; set; }
        public MarkByRoomController(Autodesk.Revit.UI.UIApplication uiapp) : base(uiapp)
        {
            ModelRooms = new List<RoomModel>();
            ModelDoors = new List<DoorModel>();
            Categories = new List<CategoryData>();
            
            // The six categories offered for marking, sorted by display name; DisplayMember names
            // the same property.
            Categories.Add(new CategoryData(Doc, BuiltInCategory.OST_Doors));
            Categories.Add(new CategoryData(Doc, BuiltInCategory.OST_Furniture));
            Categories.Add(new CategoryData(Doc, BuiltInCategory.OST_FurnitureSystems));
            Categories.Add(new CategoryData(Doc, BuiltInCategory.OST_LightingFixtures));
            Categories.Add(new CategoryData(Doc, BuiltInCategory.OST_SpecialityEquipment));
            Categories.Add(new CategoryData(Doc, BuiltInCategory.OST_Windows));
            Categories = Categories.OrderBy(c => c.CategoryNameProperty).ToList();
            
            DisplayMember = "CategoryNameProperty";
            UiModel = new UiMarkByRoomModel();
            // Saved settings, when present, replace the default UiModel created just above.
            LoadSettings();
        }
        public override void LoadSettings()
        {
            string setting = Properties.Settings.Default.UiMarkByRoomSetting;
            // An empty setting keeps the defaults; otherwise the stored JSON replaces UiModel as a
            // whole.
            if (setting.IsNotEmpty())
            {
                UiModel = newtonsoft.JsonConvert.DeserializeObject<UiMarkByRoomModel>(setting);
            }
        }
        public override void SaveSettings()
        {
            string setting = newtonsoft.JsonConvert.SerializeObject(UiModel);
            if (setting.IsNotEmpty())
            {
                Properties.Settings.Default.UiMarkByRoomSetting = setting;
                Properties.Settings.Default.Save();
            }
        }
        public override void Execute()
        {
            List<Element> elements = null;
            
            // Rooms
            if (UiModel.ActiveView)
            {
                elements = Library.Selection.GetFromActiveView(Doc, BuiltInCategory.OST_Rooms);
            }
            else
            {
                elements = Library.Selection.GetFromModel(Doc, BuiltInCategory.OST_Rooms);
            }
            foreach (Element e in elements)
            {
                RoomModel model = new RoomModel(e);
                ModelRooms.Add(model);
            }
            
            // Door instances
            elements = null;
            if (UiModel.ActiveView)
            {
                elements = Library.Selection.GetFromActiveView(Doc, Bic);
            }
            else
            {
                elements = Library.Selection.GetFromModel(Doc, Bic);
            }
            foreach (Element e in elements)
            {
                DoorModel model = new DoorModel(e, UiModel.ReverseMark);
                // Instances flagged IgnoreRenumber are dropped only when the IgnorRenumber option
                // is on; with it off, every instance is kept.
                if (!UiModel.IgnorRenumber || (UiModel.IgnorRenumber && !model.IgnoreRenumber))
                {
                    ModelDoors.Add(model);
                }
            }
            foreach (RoomModel rm in ModelRooms)
            {
                List<DoorModel> dm;
                switch (UiModel.SortMethod)
                {
                    case 1: // XYZ
                        // CompareByBic selects the instances that belong to this room; its last
                        // argument tells it whether NumberParameter is 0.
                        dm = ModelDoors.Where(d => d.CompareByBic(Bic, rm.RvtElement.Id, UiModel.NumberParameter == 0)).OrderBy(d => d.Insertion.X).ThenBy(d => d.Insertion.Y).ThenBy(d => d.Insertion.Z).ToList();
                        break;
                    case 2: // YXZ
                        dm = ModelDoors.Where(d => d.CompareByBic(Bic, rm.RvtElement.Id, UiModel.NumberParameter == 0)).OrderBy(d => d.Insertion.Y).ThenBy(d => d.Insertion.X).ThenBy(d => d.Insertion.Z).ToList();
                        break;
                    case 0: // alphabetical by mark
                    default:
                        dm = ModelDoors.Where(d => d.CompareByBic(Bic, rm.RvtElement.Id, UiModel.NumberParameter == 0)).OrderBy(d => d.Mark).ToList();
                        break;
                }
                int seqI = 1;
                string seqS = "A";
                List<int> keys = new List<int>();
                List<string> values = new List<string>();
                // Generates as many candidate marks as the room has instances. A candidate already
                // used by an instance records that instance's index in keys, and an unused
                // candidate goes to values. Example: room 101 with separator "-" and marks 101-A,
                // X, Y gives candidates 101-A, 101-B and 101-C, keys [0] and values [101-B,
                // 101-C].
                for (int i = dm.Count - 1; i >= 0; i--)
                {
                    string nextMark = NextMark(rm.Number, seqS, seqI);
                    int j = dm.FindIndex(d => d.Mark.IsEqualTo(nextMark));
                    if (j >= 0)
                    {
                        keys.Add(j);
                    }
                    else 
                    {
                        values.Add(nextMark);
                    }
                    seqS = seqS.Increment();
                    seqI++;
                }
                // Indices are sorted and removed from the highest down so that earlier removals do
                // not shift later ones. In the example, X then receives 101-B and Y receives
                // 101-C.
                keys.Sort();
                for (int i = keys.Count - 1; i >= 0; i--)
                {
                    dm.RemoveAt(keys[i]);
                }
                // A room with a single instance whose mark did not already fit gets the bare room
                // number when OmitIfSingle is set.
                if (dm.Count == 1 && keys.Count == 0 && UiModel.OmitIfSingle)
                {
                    dm[0].SetMark(rm.Number);
                }
                else
                {
                    for (int i = 0; i < dm.Count; i++)
                    {
                        dm[i].SetMark(values[i]);
                    }
                }
            }
        }
        /// <summary>
        /// In numeric mode, a Separator ending in 0 or # is used as a .NET numeric format for the
        /// counter: "-00" turns 3 into "-03", which ConcatWith joins to the room number. Any other
        /// separator, or a format that throws, gives number, separator and counter, such as 101.3
        /// for separator ".". Alphabetic mode places the letter sequence after the separator
        /// instead.
        /// </summary>
        internal string NextMark(string num, string seqS, int seqI)
        {
            if (UiModel.Numeric)
            {                
                // string.Format turns a null Separator into an empty string, so f is never null.
                string f = string.Format("{0}", UiModel.Separator);
                try
                {
                    if (f.EndsWith("0") || f.EndsWith("#"))
                    {
                        return string.Format("{0}", num).ConcatWith(seqI.ToString(f));
                    }
                }
                catch
                {
                }                
                return string.Format("{0}{2}{1}", num, seqI.ToString(), f);                
            }
            else
            {
                return string.Format("{0}{2}{1}", num, seqS, UiModel.Separator);
            }
        }
    }
}
