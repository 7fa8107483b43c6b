/*
 * Builds, from one Revit element, the row a selection filter shows: category, workset, family,
 * type, level and its elevation, phase, room and space as text. The constructor reads all of it in
 * one pass inside a try, and each value falls back to a localized "UNDEFINED ..." label when the
 * element lacks it. If a step throws, a warning is shown and every property not yet assigned keeps
 * its default, which is null for the strings. Contains runs the text filter over these values, and
 * GetComparisonKey gives the element id as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

using Mitero.Library;
using Mitero.RevitXT.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Geometry
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class SelectionFilterData
    {
        /// <summary>
        /// Each constant holds the exact name of the property it is named after, so renaming a
        /// property means changing its constant too.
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
        /// Holds the constructor's single element unless a caller replaces the list through
        /// Elements; CountProperty counts this list.
        /// </summary>
        private List<Element> _elements;
        /// <summary>
        /// Runs in parallel with _elements: the constructor stores the hash code of the element's
        /// ElementId here.
        /// </summary>
        private List<Int32> _elementInts;
        private bool _checked;
        private string _level;

        /// <summary>
        /// Recomputed on every read, for example family "Desk" and type "1200x600" give "Desk:
        /// 1200x600"; a null FamilyProperty prints as empty text, giving ": 1200x600".
        /// </summary>
        public string DescriptionProperty =>
            $"{FamilyProperty}: {TypeProperty}";

        public string CategoryProperty { get; set; }

        public string WorksetProperty { get; set; }

        public string FamilyProperty { get; set; }

        public string TypeProperty { get; set; }

        public string LevelProperty { get; set; }

        /// <summary>
        /// Set to double.MaxValue when the element has no level, which is above any real level
        /// elevation.
        /// </summary>
        public double ElevationProperty { get; set; }

        public string RoomProperty { get; set; }

        public string SpaceProperty { get; set; }

        public string PhaseProperty { get; set; }

        public string ParameterProperty { get; set; }

        /// <summary>
        /// The element id as a long, from IntegerValueEx; GetComparisonKey turns it into text.
        /// </summary>
        public long ID { get; set; }

        public List<Element> Elements
        {
            get
            {
                return _elements;
            }
            set
            {
                _elements = value;
            }
        }

        public List<Int32> ElementInts
        {
            get
            {
                return _elementInts;
            }
            set
            {
                _elementInts = value;
            }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        /// <summary>
        /// Counts whatever list Elements currently holds, which is 1 right after construction.
        /// </summary>
        public int CountProperty
        {
            get
            {
                return _elements.Count();
            }
        }

        /// <summary>
        /// Set to true by the constructor; nothing in this class sets it to false.
        /// </summary>
        public bool IsSelectable { get; set; }

        public SelectionFilterData(Document document, Element element)
        {
            _elements = new List<Element>();
            _elementInts = new List<int>();
            _level = string.Empty;

            try
            {
                _elements.Add(element);
                // Adds the hash code of the element's id, keeping the index in step with the
                // element added just above.
                _elementInts.Add(element.Id.GetHashCode());
                ID = element.Id.IntegerValueEx();

                IsSelectable = true;

                // Default label; it stays when no branch below applies, for example a line without
                // a line style or a type id whose lookup does not give an ElementType.
                TypeProperty = Locale._T("UNDEFINED TYPE");

                // Elements without a type take their label from somewhere else: lines in the Lines
                // category use their line style's name, and all others use their own name.
                if (element.GetTypeId() == null || element.GetTypeId() == ElementId.InvalidElementId)
                {
                    if (element.Category.ToBuiltinCategory() == BuiltInCategory.OST_Lines)
                    {
                        var curveElement = element as CurveElement;
                        if (curveElement != null)
                        {
                            if (curveElement.LineStyle != null)
                            {
                                TypeProperty = curveElement.LineStyle.Name;
                            }
                        }
                    }
                    else
                    {
                        TypeProperty = element.Name;
                    }
                }
                else
                {
                    // Looks up the type through the id; the cast yields null for anything that is
                    // not an ElementType, and then the default label stays.
                    var typeElement = Selection.GetById(document, element.GetTypeId()) as ElementType;
                    if (typeElement != null)
                    {
                        TypeProperty = typeElement.Name;
                    }
                }

                string levelName = string.Empty;

                // These two casts are used only to label elements that have no category name.
                var genericForm = element as GenericForm;
                var combinableElement = element as CombinableElement;

                // Category
                if (element.Category == null || element.Category.Name == string.Empty)
                {
                    // GenericForm is tested before CombinableElement because GenericForm derives
                    // from CombinableElement in the Revit API and would otherwise get the
                    // joined-solid label.
                    if (genericForm != null)
                    {
                        CategoryProperty = Locale._T("Generic Form");
                    }
                    else if (combinableElement != null)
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

                // Viewports get a fixed French label instead of Revit's category name, but only
                // when WPF.Startup._thisApp exists and its GetApplicationLanguage returns
                // "French".
                if (element.Category != null && element.Category.Id.IntegerValueEx() == BuiltInCategory.OST_Viewports.GetHashCodeEx())
                {
                    if (WPF.Startup._thisApp != null && WPF.Startup._thisApp.GetApplicationLanguage() == "French")
                    {
                        CategoryProperty = "Fenêtres de présentations";
                    }
                }

                // Workset
                var worksetParameter = element.get_Parameter(BuiltInParameter.ELEM_PARTITION_PARAM);
                // If the workset parameter is missing, or IsNotEmpty rejects its text, the row
                // shows the undefined-workset label.
                if (worksetParameter != null && worksetParameter.AsValueString().IsNotEmpty())
                {
                    WorksetProperty = worksetParameter.AsValueString();
                }
                else
                {
                    WorksetProperty = Locale._T("UNDEFINED WORKSET");
                }

                // Level
                var level = element.GetLevel();
                if (level != null)
                {
                    levelName = level.Name;
                    ElevationProperty = level.Elevation;
                }
                else
                {
                    levelName = Locale._T("UNDEFINED LEVEL");
                    // When there is no level, the elevation becomes double.MaxValue and the level
                    // name becomes the localized undefined label.
                    ElevationProperty = double.MaxValue;
                }

                // For structural framing, the reference level parameter replaces the level found
                // above, in both name and elevation, but only when that parameter's id resolves to
                // a Level.
                if (element.Category != null && element.Category.Id.IntegerValueEx() == (long)BuiltInCategory.OST_StructuralFraming)
                {
                    var referenceLevelId = element.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM).AsElementId();
                    var referenceLevel = element.Document.GetElementFromDocument(referenceLevelId) as Level;
                    if (referenceLevel != null)
                    {
                        levelName = referenceLevel.Name;
                        ElevationProperty = referenceLevel.Elevation;
                    }
                }

                // Assigned after the framing override, so the override's name is the one stored.
                LevelProperty = levelName;

                // Phase
                levelName = Locale._T("UNDEFINED PHASE");
                // The levelName variable is reused here to hold the phase text; the phase name
                // replaces the undefined label only when the element reports a created phase.
                if (element.GetPhaseCreated() != null)
                {
                    levelName = element.GetPhaseCreated().Name;
                }
                PhaseProperty = levelName;

                // Room
                RoomProperty = Library.Family.GetRoomName(element, Locale._T("UNDEFINED ROOM"));

                // Space
                SpaceProperty = Library.Family.GetSpaceName(element, Locale._T("UNDEFINED SPACE"));

                // Family
                FamilyProperty = Library.Family.GetFamilyName(element);
            }
            catch (Exception ex)
            {
                // FamilyProperty is assigned last, so it is always still null here and the message
                // starts with ": " plus the type. The exception is not rethrown, so the object is
                // still built with partial data.
                Mitero.Library.Messages.ShowWarning($"{DescriptionProperty}: {ex.Message}", null);
            }
        }

        /// <summary>
        /// Returns the id as text, for example 12345 gives "12345"; two rows built from the same
        /// element give the same key.
        /// </summary>
        public string GetComparisonKey()
        {
            return ID.ToString();
        }

        /// <summary>
        /// Returns true on the first of seven text properties that contains the filter, ignoring
        /// case; for example "wall" matches a category "Walls". Space, description, count and
        /// elevation are not searched.
        /// </summary>
        public bool Contains(string filter)
        {
            if (FamilyProperty.ContainsIgnoreCase(filter)) return true;
            if (TypeProperty.ContainsIgnoreCase(filter)) return true;
            if (CategoryProperty.ContainsIgnoreCase(filter)) return true;
            if (WorksetProperty.ContainsIgnoreCase(filter)) return true;
            if (LevelProperty.ContainsIgnoreCase(filter)) return true;
            if (RoomProperty.ContainsIgnoreCase(filter)) return true;
            if (PhaseProperty.ContainsIgnoreCase(filter)) return true;
            return false;
        }
    }
}
