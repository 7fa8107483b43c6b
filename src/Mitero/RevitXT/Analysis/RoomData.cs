using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using System.IO;
using System.Reflection;

namespace Mitero.RevitXT.Analysis
{
    /// <summary>
    ///     Класс для работы с данными помещений в Revit
    /// </summary>
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class RoomData
    {
        #region Properties Strings

        public const string LEVEL_PROPERTY = "Level"; // Уровень
        public const string NAME_PROPERTY = "Name"; // Имя
        public const string NUMBER_PROPERTY = "Number"; // Номер помещения
        public const string AREA_TYPE_PROPERTY = "AreaType"; // Тип помещения
        public const string CATEGORY_PROPERTY = "Category"; // Категория
        public const string HEATING_CATEGORY_PROPERTY = "HeatingCategory"; // Категория помещения для ОВ
        public const string DESCRIPTION_PROPERTY = "Description"; // Описание
        public const string PATH_NAME_PROPERTY = "PathName"; // Путь к файлу
        public const string FILE_NAME_PROPERTY = "FileName"; // Имя файла
        public const string REFERENCE_PROPERTY = "Reference"; // Привязка

        #endregion Properties Strings

        #region Properties Fields

        private Room _room; // Переменная для хранения ссылки на помещение
        private Space _space; // Переменная для хранения ссылки на пространство
        private Area _area; // Переменная для хранения ссылки на площадь
        private string _category; // Переменная для хранения категории помещения
        private double _heatingCoefficient; // Переменная для хранения коэффициента теплопотерь
        private bool _heatingCoefficientSet; // Признак того, что коэффициент теплопотерь задан через свойство
        private double _estimatedHeatingPower; // Переменная для хранения потерь на нагрев воздуха

        #endregion Properties Fields

        #region Properties

        /// <summary>
        ///     Свойство для доступа к Room
        /// </summary>
        public Room RvtRoom
        {
            get { return _room; }
        }

        /// <summary>
        ///     Свойство для доступа к Space
        /// </summary>
        public Space RvtSpace
        {
            get { return _space; }
        }

        /// <summary>
        ///     Свойство для доступа к Area
        /// </summary>
        public Area RvtArea
        {
            get { return _area; }
        }

        /// <summary>
        ///     Свойство для доступа к объекту Element независимо от типа
        /// </summary>
        public Element RvtElement
        {
            get
            {
                if (_room is not null) return _room;
                if (_space is not null) return _space;
                if (_area is not null) return _area;

                return null;
            }
        }

        /// <summary>
        ///     Свойство для выбора уровня
        /// </summary>
        public string Level { get; set; }

        /// <summary>
        ///     Свойство для выбора имени
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Свойство для выбора номера
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        ///     Свойство для выбора площади
        /// </summary>
        public string AreaType { get; set; }

        /// <summary>
        ///     Свойство для выбора категории
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        ///     Свойство для выбора категории для ОВ
        /// </summary>
        public string HeatingCategory
        {
            get
            {
                if (_category is not null) return _category;
                if (_room is not null)
                {
                    Parameter param = null;
                    // Попытка получить параметр помещения по значению Mitero_Parameters.HEATING_CATEGORY
                    if ((param = Parameters.get_Parameter(_room, Mitero_Parameters.HEATING_CATEGORY)) is not null)
                    {
                        // Если параметр не пустой, и можно представить его в виде строки то вернуть его строковое значение
                        return param.AsString();
                    }
                }

                // По умолчанию вернём пустую строку
                return string.Empty;
            }
            set
            {
                _category = value;
            }
        }

        /// <summary>
        ///     Свойство для выбора описания
        /// </summary>
        public string Description
        {
            get { return string.Format("{0} {1}", Number, Name); }
        }

        /// <summary>
        ///     Свойство для выбора пути к файлу
        /// </summary>
        public string PathName { get; set; }

        /// <summary>
        ///     Свойство для выбора имени файла
        /// </summary>
        public string FileName { get; set; }

        public bool IsUnplacedRoom { get; set; }
        public bool IsUnrefrenced { get; set; }

        /// <summary>
        ///     Свойство для выбора привязки к уровню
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

        /// <summary>
        ///     Свойство что элемент размешён в связанном файле, верно для связанных файлов
        /// </summary>
        public bool IsLinked
        {
            get
            {
                var el = RvtElement;
                return el is not null && el.IsElementLinked();
            }
        }

        /// <summary>
        ///     Свойство для выбора коэффициента теплопотерь
        /// </summary>
        public double HeatingCoefficient
        {
            get
            {
                if (_heatingCoefficientSet) return _heatingCoefficient;
                if (_room is not null)
                {
                    Parameter param = null;
                    // Попытка получить параметр помещения по значению Mitero_Parameters.HEATING_COEFFICIENT
                    if ((param = Parameters.get_Parameter(_room, Mitero_Parameters.HEATING_COEFFICIENT)) is not null)
                    {
                        // Если параметр не пустой, и можно представить его в виде double то вернуть его значение 
                        return param.AsDouble();
                    }
                }

                // По умолчанию вернём 0
                return 0d;
            }
            set
            {
                _heatingCoefficient = value;
                _heatingCoefficientSet = true;
            }
        }

        /// <summary>
        ///     Свойство для выбора потерь на нагрев воздуха
        /// </summary>
        public double EstimatedHeatingPower
        {
            get
            {
                if (_room is not null)
                {
                    Parameter param = null;
                    // Попытка получить параметр помещения по значению Mitero_Parameters.ESTIMATED_HEATING_POWER
                    if ((param = Parameters.get_Parameter(_room, Mitero_Parameters.ESTIMATED_HEATING_POWER)) is not null)
                    {
                        // Если параметр не пустой, и можно представить его в виде double то вернуть его значение 
                        return param.AsDouble();
                    }
                }

                // По умолчанию вернём 0
                return 0d;
            }
            set
            {
                _estimatedHeatingPower = value;
            }
        }

        #endregion Properties

        /// <summary>
        ///     Конструктор для создания объекта класса с использованием Space
        /// </summary>
        /// <param name="space">Ссылка на объект Space.</param>
        public RoomData(Space space)
        {
            _space = space; // Инициализация поля _space переданным Space
            Name = _space.ParseParameter(
                BuiltInParameter.ROOM_NAME)?.ToString(); // Установка имени на основе параметра ROOM_NAME объекта Space
            Number = _space.ParseParameter(
                BuiltInParameter.ROOM_NUMBER)?.ToString(); // Установка номера на основе параметра ROOM_NUMBER объекта Space
            Category = _space.Category
                .Name; // Установка категории на основе категории объекта Space
            IsUnplacedRoom = _space.IsUnplacedRoomOrSpace(); // Проверка на неразмещенное помещение
            IsUnrefrenced = _space.IsUnreferenced(); // Проверка на неразмещенный элемент

            SetLevel(_space.GetLevel()); // Установка свойства Level на основе значения уровня объекта Space
            SetPathName(); // Присваивание пути к файлу и его имени

            PathName = _space.Document.PathName; // Получение полного пути к файлу пространства
            FileName =
                System.IO.Path.GetFileName(
                    PathName); // Получение имени файла пространства из полного пути к файлу
        }

        /// <summary>
        ///     Конструктор для создания объекта класса с использованием Room
        /// </summary>
        /// <param name="room">Ссылка на объект Room.</param>
        public RoomData(Room room)
        {
            _room = room; // Инициализация поля _room переданным Room
            Name = _room.ParseParameter(BuiltInParameter.ROOM_NAME)?.ToString();
            Number = _room.ParseParameter(BuiltInParameter.ROOM_NUMBER)?.ToString();
            Category = _room.Category.Name;
            IsUnplacedRoom = _room.IsUnplacedRoomOrSpace(); // Проверка на неразмещенное помещение
            IsUnrefrenced = _room.IsUnreferenced(); // Проверка на неразмещенный элемент
            SetLevel(_room.GetLevel());
            SetPathName(); // Присваивание пути к файлу и его имени
            _category = HeatingCategory;
            _heatingCoefficient = HeatingCoefficient;
            _estimatedHeatingPower = EstimatedHeatingPower;
        }

        /// <summary>
        ///     Конструктор для создания объекта класса с использованием Area
        /// </summary>
        /// <param name="area">Ссылка на объект Area.</param>
        public RoomData(Area area)
        {
            _area = area;
            Name = _area.ParseParameter(BuiltInParameter.ROOM_NAME)?.ToString();
            Number = _area.ParseParameter(BuiltInParameter.ROOM_NUMBER)?.ToString();
            Category = _area.Category.Name;
            IsUnplacedRoom = _area.IsUnplacedRoomOrSpace();
            IsUnrefrenced = _area.IsUnreferenced();
            Parameter param = _area.get_Parameter(BuiltInParameter.AREA_TYPE);
            if (param is not null) AreaType = param.AsValueString();

            SetLevel(_area.GetLevel());
            SetPathName();
        }

        /// <summary>
        ///     Метод для установки уровня
        /// </summary>
        public void SetLevel(Level level)
        {
            if (level is not null)
                Level = level.Name;
            else
                Level = Locale._T("UNDEFINED LEVEL");
        }

        /// <summary>
        ///     Метод для установки пути к файлу
        /// </summary>
        public void SetPathName()
        {
            var el = RvtElement;
            if (el is not null)
            {
                PathName = el.Document.PathName; // Получение полного пути к файлу пространства
                FileName = Path.GetFileName(PathName);
            }
        }


        /// <summary>
        /// Записать данные в элемент модели
        /// </summary>
        public void Save()
        {
            if (_room is not null)
            {
                Parameters.set_Parameter(_room, Mitero_Parameters.HEATING_CATEGORY, _category); // Запись категории Помещения ОВ
                Parameters.set_Parameter(_room, Mitero_Parameters.HEATING_COEFFICIENT, _heatingCoefficient.ToString()); // Фактический коэффициент теплопотерь
                Parameters.set_Parameter(_room, Mitero_Parameters.ESTIMATED_HEATING_POWER, _estimatedHeatingPower.ToString()); // Потери на нагрев воздуха

                _room.Name = Name; // Запись имени помещения 
                _room.Number = Number; // Запись номера помещения
            }

            if (_space is not null)
            {
                _space.Name = Name;
                _space.Number = Number;
            }
        }


        internal BoundingBoxXYZ GetBoundingBox(UIApplication uiapp)
        {
            BoundingBoxXYZ bbox = null;
            Transform t = null;

            Document doc = null;
            if (_room is not null)
                doc = _room.Document;
            else if (_space is not null) doc = _space.Document;
            else if (_area is not null) doc = _area.Document;

            if (doc.IsLinked)
            {
                var instances = uiapp.ActiveUIDocument.Document.GetFromModel(BuiltInCategory.OST_RvtLinks);
                foreach (var inst in instances)
                    if (inst is RevitLinkInstance li)
                        if (li.GetRevitLinkType().Name.IsEqualTo(doc.Title))
                            t = li.GetTransform();
            }

            if (_room is not null)
            {
                bbox = _room.get_BoundingBox(null);
            }
            else
            {
                bbox = RvtElement.get_BoundingBox(null);
            }

            if (t is not null && bbox is not null)
            {
                bbox.Transform = t;
                uiapp.ActiveUIDocument.Document.RegenerateDocument();
            }

            return bbox;
        }


        internal Level GetLevel()
        {
            Level lev = null;

            if (_room is not null)
                lev = _room.GetLevel();
            else if (_space is not null) lev = _space.GetLevel();

            return lev;
        }
    }
}
