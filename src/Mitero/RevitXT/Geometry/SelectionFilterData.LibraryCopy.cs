/*
 * Builds one display row of descriptive text for a single Revit element, reading its type,
 * category, workset, level and elevation, phase, room, space and family, and putting localized
 * "UNDEFINED" labels in place of values it cannot find. All the work happens once in the
 * constructor, and the public properties then hold the results. GetComparisonKey returns the
 * element id as text, and Contains runs a case-insensitive text search over most of the string
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Geometry
{
    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SelectionFilterData
    {
        /// <summary>
        /// Holds the element given to the constructor, so CountProperty is 1 after construction
        /// unless the list is replaced through Elements.
        /// </summary>
        private List<Element> _elements;
        /// <summary>
        /// Holds the hash code of each element's Id, added alongside the element in the
        /// constructor.
        /// </summary>
        private List<int> _elementInts;
        private bool _checked;
        private string _level;
        /// <summary>
        /// Each constant's value is the exact name of the property of the same meaning below it.
        /// </summary>
        public const string DESCRIPTION_PROPERTY = "DescriptionProperty";
        public const string CATEGORY_PROPERTY = "CategoryProperty";
        public const string WORKSET_PROPERTY = "WorksetProperty";
        public const string FAMILY_PROPERTY = "FamilyProperty";
        public const string TYPE_PROPERTY = "TypeProperty";
        public const string LEVEL_PROPERTY = "LevelProperty";
        public const string ELEVATION_PROPERTY = "ElevationProperty";
        public const string ROOM_PROPERTY = "RoomProperty";
        public const string SPACE_PROPERTY = "SpaceProperty";
        public const string PHASE_PROPERTY = "PhaseProperty";
        public const string PARAMETER_PROPERTY = "ParameterProperty";
        public const string COUNT_PROPERTY = "CountProperty";
        /// <summary>
        /// Joins family and type, e.g. family "Desk" and type "1500x750" give "Desk: 1500x750"; a
        /// null part interpolates as empty text.
        /// </summary>
        public string DescriptionProperty => $"{FamilyProperty}: {TypeProperty}";
        public string CategoryProperty { get; set; }
        public string WorksetProperty { get; set; }
        public string FamilyProperty { get; set; }
        public string TypeProperty { get; set; }
        public string LevelProperty { get; set; }
        /// <summary>
        /// Set to double.MaxValue when no level is found, which sorts such rows after every real
        /// elevation in ascending order.
        /// </summary>
        public double ElevationProperty { get; set; }
        public string RoomProperty { get; set; }
        public string SpaceProperty { get; set; }
        public string PhaseProperty { get; set; }
        public string ParameterProperty { get; set; }
        public long ID { get; set; }
        public List<Element> Elements { get => this._elements; set => this._elements = value; }
        public List<int> ElementInts { get => this._elementInts; set => this._elementInts = value; }
        public bool Checked { get => this._checked; set => this._checked = value; }
        public int CountProperty => this._elements.Count();
        public bool IsSelectable { get; set; }
        public SelectionFilterData(Document document, Element element)
        {
            _elements = new List<Element>();
            _elementInts = new List<int>();
            _level = string.Empty;

            // Any exception stops the filling partway: properties not yet assigned keep their
            // defaults (null strings, zero elevation), and a warning is shown instead of
            // rethrowing.
            try
            {
                _elements.Add(element);
                _elementInts.Add(element.Id.GetHashCode());
                ID = element.Id.IntegerValueEx();
                IsSelectable = true;

                // Assigned first so the label survives whenever none of the branches below finds a
                // better name.
                TypeProperty = Locale._T("UNDEFINED TYPE");
                // Elements without a type: line elements use their line style name, and all others
                // use their own name.
                if (element.GetTypeId() == null || element.GetTypeId() == ElementId.InvalidElementId)
                {
                    if (element.Category.ToBuiltinCategory() == BuiltInCategory.OST_Lines)
                    {
                        var line = element as Autodesk.Revit.DB.CurveElement;
                        if (line != null && line.LineStyle != null)
                        {
                            TypeProperty = line.LineStyle.Name;
                        }
                    }
                    else
                    {
                        TypeProperty = element.Name;
                    } 
                }
                else
                {
                    // Keeps the default label when the type id does not resolve to an ElementType.
                    var type = Selection.GetById(document, element.GetTypeId()) as ElementType;
                    if (type != null)
                    {
                        TypeProperty = type.Name;
                    }
                }

                string levelName = String.Empty;
                var gform = element as GenericForm;
                var cel = element as CombinableElement;
                // GenericForm is tested before CombinableElement, so an element matching both is
                // labelled "Generic Form".
                if (element.Category == null || element.Category.Name == String.Empty)
                {
                    if (gform != null)
                    {
                        CategoryProperty = Locale._T("Generic Form");
                    }
                    else if (cel != null)
                    {
                        CategoryProperty = Locale._T("Joined Solid Geometry");
                    }
                    else
                    {
                        CategoryProperty = Locale._T("UNDEFINED CATEGORY");
                    }
                }
                else
                {
                    CategoryProperty = element.Category.Name;
                }

                // For viewports while the application language is French, a fixed French label
                // replaces the category name read above.
                if (element.Category != null && element.Category.Id.IntegerValueEx() == (int)BuiltInCategory.OST_Viewports.GetHashCodeEx() && WPF.Startup._thisApp != null && WPF.Startup._thisApp.GetApplicationLanguage() == "French")
                {
                    CategoryProperty = "Fenêtres de présentations";
                }

                Parameter paramWorkset = element.get_Parameter(BuiltInParameter.ELEM_PARTITION_PARAM);
                // A missing parameter or an empty value string both fall back to the undefined
                // workset label.
                if (paramWorkset != null && paramWorkset.AsValueString().IsNotEmpty()) WorksetProperty = paramWorkset.AsValueString();
                else WorksetProperty = Locale._T("UNDEFINED WORKSET");

                Level level2 = element.GetLevel();
                if (level2 != null)
                {
                    levelName = level2.Name;
                    ElevationProperty = level2.Elevation;
                }
                else
                {
                    levelName = Locale._T("UNDEFINED LEVEL");
                    ElevationProperty = double.MaxValue;
                }

                // For this one category id, the instance reference level parameter replaces the
                // level found above, but only when it resolves to a Level; otherwise the earlier
                // name and elevation stay.
                if (element.Category != null && element.Category.Id.IntegerValueEx() == -2001320L)
                {
                    ElementId elementId = element.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM).AsElementId();
                    Level level3;
                    if ((level3 = (element.Document.GetElementFromDocument(elementId) as Level)) != null)
                    {
                        levelName = level3.Name;
                        ElevationProperty = level3.Elevation;
                    }
                }
                LevelProperty = levelName;

                // Default used when the element has no creation phase.
                string text = Locale._T("UNDEFINED PHASE");
                if (element.GetPhaseCreated() != null)
                {
                    text = element.GetPhaseCreated().Name;
                }

                PhaseProperty = text;
                // The undefined labels are passed to the helpers, which receive them as the text
                // to use for an element without a room or space.
                RoomProperty = Library.Family.GetRoomName(element, Locale._T("UNDEFINED ROOM"));
                SpaceProperty = Library.Family.GetSpaceName(element, Locale._T("UNDEFINED SPACE"));
                // Assigned last, so whenever the catch block runs FamilyProperty is still null.
                FamilyProperty = Library.Family.GetFamilyName(element);
            }
            catch (Exception exc)
            {
                // Because FamilyProperty is still unset here, the message starts with ": "
                // followed by the type, e.g. ": UNDEFINED TYPE: " and then the exception text.
                Messages.ShowWarning($"{DescriptionProperty}: {exc.Message}");
            }
        }
        /// <summary>
        /// The key is only the element id, e.g. ID 123456 gives "123456".
        /// </summary>
        public string GetComparisonKey()
        {
            return ID.ToString();
        }
        /// <summary>
        /// Checks seven fields case-insensitively and returns on the first hit; Space, Parameter
        /// and Elevation are not searched.
        /// </summary>
        public bool Contains(string filter)
        {
            return FamilyProperty.ContainsIgnoreCase(filter) || TypeProperty.ContainsIgnoreCase(filter) || CategoryProperty.ContainsIgnoreCase(filter) || WorksetProperty.ContainsIgnoreCase(filter) || LevelProperty.ContainsIgnoreCase(filter) || RoomProperty.ContainsIgnoreCase(filter) || PhaseProperty.ContainsIgnoreCase(filter);
        }
    }
}
