/*
 * Wraps one Revit room, space or area, whichever constructor is used, as a row of plain values.
 * Name, number, category, level, placement state and source file are copied into properties when
 * the object is built, and rooms also copy their heating category and coefficient from
 * Mitero_Parameters. Callers edit the properties and then call Save, which writes them back to
 * rooms and spaces but not to areas. RvtElement gives whichever element is held, and
 * GetBoundingBox uses it to return the element's box, moved by the link instance's transform when
 * the element sits in a linked document.
 */
using System.IO;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Analysis
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class RoomData
    {
        private Room _room;
        private Space _space;
        private Area _area;

        public Room RvtRoom { get { return _room; } }
        public Space RvtSpace { get { return _space; } }
        public Area RvtArea { get { return _area; } }

        /// <summary>
        /// Returns the one element that a constructor set, checking room, space and area in turn;
        /// null when none is set.
        /// </summary>
        public Element RvtElement
        {
            get
            {
                if (_room != null) return _room;
                if (_space != null) return _space;
                if (_area != null) return _area;

                return null;
            }
        }

        public string Level { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string AreaType { get; set; }
        public string Category { get; set; }

        /// <summary>
        /// Only a room exposes the stored category; a space or area reads as an empty string even
        /// after the setter has stored a value.
        /// </summary>
        public string HeatingCategory
        {
            get
            {
                if (_room != null)
                {
                    return _category;
                }

                return "";
            }
            set { _category = value; }
        }

        public const string LEVEL_PROPERTY = "Level";
        public const string NAME_PROPERTY = "Name";
        public const string NUMBER_PROPERTY = "Number";
        public const string AREA_TYPE_PROPERTY = "AreaType";
        public const string CATEGORY_PROPERTY = "Category";
        public const string HEATING_CATEGORY_PROPERTY = "HeatingCategory";

        string _category;

        /// <summary>
        /// Number, then name, with one space between, e.g. Number 101 and Name Office give "101
        /// Office".
        /// </summary>
        public string Description { get { return string.Format("{0} {1}", Number, Name); } }

        public const string DESCRIPTION_PROPERTY = "Description";

        public string PathName { get; set; }
        public string FileName { get; set; }
        public bool IsUnplacedRoom { get; set; }
        public bool IsUnrefrenced { get; set; }

        /// <summary>
        /// Unreferenced is tested first, so an element that is both unreferenced and unenclosed
        /// reads "Not Placed"; each text goes through Translate.
        /// </summary>
        public string Reference
        {
            get
            {
                if (IsUnrefrenced) return "Not Placed".Translate();
                if (IsUnplacedRoom) return "Not Enclosed".Translate();

                return "Placed".Translate();
            }
        }

        public const string PATH_NAME_PROPERTY = "PathName";
        public const string FILE_NAME_PROPERTY = "FileName";
        public const string REFERENCE_PROPERTY = "Reference";

        public bool IsLinked
        {
            get
            {
                Element elem = RvtElement;
                return (elem != null) && elem.IsElementLinked();
            }
        }

        double _heatingCoefficient;

        /// <summary>
        /// Spaces and areas always read 0.
        /// </summary>
        public double HeatingCoefficient
        {
            get
            {
                if (_room != null)
                {
                    return _heatingCoefficient;
                }

                return 0;
            }
            set { _heatingCoefficient = value; }
        }

        double _estimatedHeatingPower;

        /// <summary>
        /// The getter reads the room's live parameter, not the field; the setter only stores the
        /// field, which Save writes to the parameter, so a set value shows in the getter only after
        /// Save.
        /// </summary>
        public double EstimatedHeatingPower
        {
            get
            {
                if (_room != null)
                {
                    Parameter param = null;
                    if ((param = _room.get_Parameter(Mitero_Parameters.ESTIMATED_HEATING_POWER)) != null) return param.AsDouble();
                }

                return 0;
            }
            set { _estimatedHeatingPower = value; }
        }

        /// <summary>
        /// Unlike the room constructor, reads no heating values, so the heating getters give empty
        /// text and 0 for a space.
        /// </summary>
        public RoomData(Space space)
        {
            _space = space;

            Name = _space.ParseParameter(BuiltInParameter.ROOM_NAME);
            Number = _space.ParseParameter(BuiltInParameter.ROOM_NUMBER);
            Category = _space.Category.Name;
            IsUnplacedRoom = _space.IsUnplacedRoomOrSpace();
            IsUnrefrenced = _space.IsUnreferenced();
            SetLevel(_space.GetLevel());

            SetPathName();
            PathName = _space.Document.PathName;
            FileName = Path.GetFileName(PathName);
        }

        public RoomData(Room room)
        {
            _room = room;

            Name = _room.ParseParameter(BuiltInParameter.ROOM_NAME);
            Number = _room.ParseParameter(BuiltInParameter.ROOM_NUMBER);
            Category = _room.Category.Name;
            IsUnplacedRoom = _room.IsUnplacedRoomOrSpace();
            IsUnrefrenced = _room.IsUnreferenced();
            SetLevel(_room.GetLevel());

            SetPathName();

            Parameter param = null;
            // A missing parameter gives an empty category or a zero coefficient instead of
            // failing.
            _category = ((param = _room.get_Parameter(Mitero_Parameters.HEATING_CATEGORY)) != null) ? param.AsString() : "";
            _heatingCoefficient = ((param = _room.get_Parameter(Mitero_Parameters.HEATING_COEFFICIENT)) != null) ? param.AsDouble() : 0;
            // Seeds the field from the parameter through the getter, so a Save with no edit writes
            // the same power back.
            _estimatedHeatingPower = EstimatedHeatingPower;
        }

        public RoomData(Area area)
        {
            _area = area;

            Name = _area.ParseParameter(BuiltInParameter.ROOM_NAME);
            Number = _area.ParseParameter(BuiltInParameter.ROOM_NUMBER);
            Category = _area.Category.Name;
            IsUnplacedRoom = _area.IsUnplacedRoomOrSpace();
            IsUnrefrenced = _area.IsUnreferenced();

            // The area scheme is kept as its display text; AreaType stays null when the parameter
            // is missing.
            Parameter areaType = _area.get_Parameter(BuiltInParameter.AREA_SCHEME_ID);
            if (areaType != null) AreaType = areaType.AsValueString();

            SetLevel(_area.GetLevel());

            SetPathName();
        }

        /// <summary>
        /// A null level stores the translated placeholder text instead of an empty name.
        /// </summary>
        public void SetLevel(Level level)
        {
            if (level != null) Level = level.Name;
            else Level = Locale._T("UNDEFINED LEVEL");
        }

        public void SetPathName()
        {
            Element elem = RvtElement;
            if (elem != null)
            {
                PathName = elem.Document.PathName;
                FileName = Path.GetFileName(PathName);
            }
        }

        /// <summary>
        /// Writes into the Revit model, so it needs an open transaction on the element's document;
        /// an area is left untouched.
        /// </summary>
        public void Save()
        {
            if (_room != null)
            {
                _room.set_Parameter(Mitero_Parameters.HEATING_CATEGORY, _category);
                _room.set_Parameter(Mitero_Parameters.HEATING_COEFFICIENT, _heatingCoefficient);
                _room.set_Parameter(Mitero_Parameters.ESTIMATED_HEATING_POWER, _estimatedHeatingPower);
                _room.Name = Name;
                _room.Number = Number;
            }

            if (_space != null)
            {
                _space.Name = Name;
                _space.Number = Number;
            }
        }

        internal BoundingBoxXYZ GetBoundingBox(UIApplication uiapp)
        {
            BoundingBoxXYZ bb = null;
            Transform transform = null;

            // récupère la transformation de la liaison
            Document doc = null;
            if (_room != null)
                doc = _room.Document;
            else if (_space != null) doc = _space.Document;
            else if (_area != null) doc = _area.Document;

            // For a linked element, scans the link instances of the active document and keeps the
            // transform of the last one whose type name matches the linked document's title.
            if (doc.IsLinked)
            {
                Element[] elements = Mitero.RevitXT.Library.Selection.GetFromModel(uiapp.ActiveUIDocument.Document, BuiltInCategory.OST_RvtLinks);
                foreach (Element elem in elements)
                {
                    if (elem is RevitLinkInstance rli)
                    {
                        if (rli.GetRevitLinkType().Name.IsEqualTo(doc.Title))
                        {
                            transform = rli.GetTransform();
                        }
                    }
                }
            }

            if (_room != null) bb = _room.get_BoundingBox(null);
            else bb = RvtElement.get_BoundingBox(null);

            // applique la transformation
            if (transform != null && bb != null)
            {
                // deplace la zone
                bb.Transform = transform;

                // The returned box keeps its own coordinates and carries the link transform in its
                // Transform property.
                uiapp.ActiveUIDocument.Document.RegenerateDocument();
            }

            return bb;
        }

        /// <summary>
        /// Areas are not looked at here, so an area gives null.
        /// </summary>
        internal Level GetLevel()
        {
            Level level = null;
            if (_room != null) level = _room.GetLevel();
            else if (_space != null) level = _space.GetLevel();
            return level;
        }
    }
}
