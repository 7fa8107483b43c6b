/*
 * Joins the geometry of every cutter element to every main element in a Revit document, then flags
 * certain category pairs whose join order should be switched. The constructor filters the current
 * selection to a fixed set of categories, builds sorted main and cutter category lists, and loads
 * two options from saved settings. Execute walks each cutter against each main element. It can
 * unjoin pairs that are already joined, can skip pairs that do not overlap, and records the pairs
 * matched by SwitchJoinOrder in SwitchPairs. UpdateJoinOrder acts only on pairs that Execute
 * recorded, so it has to run after Execute on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Geometry.Models;
using Mitero.RevitXT.Properties;
using Mitero.Library;

namespace Mitero.RevitXT.Geometry.Controllers
{
    using Settings = Mitero.RevitXT.Properties.Settings;
    internal class MultiJoinController : RvtController
    {
        /// <summary>
        /// Categories offered as main; unlike the cutter list it includes stairs and leaves out
        /// ceilings. Both lists end up sorted by category name in the constructor.
        /// </summary>
        public List<CategoryData> MainCategories { get; set; }
        public List<CategoryData> CutterCategories { get; set; }
        /// <summary>
        /// When true, Execute unjoins pairs that are already joined and then joins them again, so
        /// they can be recorded in SwitchPairs; when false, already joined pairs are left
        /// untouched.
        /// </summary>
        public bool Override { get; set; }
        /// <summary>
        /// When true, Execute skips unjoined pairs whose geometry does not overlap; pairs it has
        /// just unjoined because of Override are joined again regardless.
        /// </summary>
        public bool OnlyIfOverlapped { get; set; }
        /// <summary>
        /// Both element lists start empty in the constructor, and Execute does nothing until they
        /// hold elements.
        /// </summary>
        public List<Element> MainElements { get; set; }
        public List<Element> CutterElements { get; set; }
        /// <summary>
        /// Current selection reduced to elements whose category passes additionalFilter.
        /// </summary>
        public List<Element> FilteredElements { get; set; }
        /// <summary>
        /// Filled by Execute and consumed by UpdateJoinOrder; it is never cleared in this class, so
        /// a second Execute on one instance adds pairs again.
        /// </summary>
        public List<ElementPairModel> SwitchPairs { get; set; }

        public MultiJoinController(UIApplication uiapp) : base(uiapp)
        {
            // Accepts a category key matching one of twelve built-in categories, which is exactly
            // the union of the eleven main and eleven cutter categories below.
            Func<long, bool> additionalFilter = x =>
            x == BuiltInCategory.OST_Toposolid.GetHashCodeEx() ||
            x == BuiltInCategory.OST_Floors.GetHashCodeEx() ||
            x == BuiltInCategory.OST_GenericModel.GetHashCodeEx() ||
            x == BuiltInCategory.OST_Roofs.GetHashCodeEx() ||
            x == BuiltInCategory.OST_Stairs.GetHashCodeEx() ||
            x == BuiltInCategory.OST_StructuralColumns.GetHashCodeEx() ||
            x == BuiltInCategory.OST_StructuralFraming.GetHashCodeEx() ||
            x == BuiltInCategory.OST_StructuralFoundation.GetHashCodeEx() ||
            x == BuiltInCategory.OST_Ceilings.GetHashCodeEx() ||
            x == BuiltInCategory.OST_Walls.GetHashCodeEx() ||
            x == BuiltInCategory.OST_EdgeSlab.GetHashCodeEx() ||
            x == BuiltInCategory.OST_ElectricalEquipment.GetHashCodeEx();
            FilteredElements = Selection.FilterSelectionSet(RvtSelection, additionalFilter, Doc);

            MainCategories = new List<CategoryData>();
            CutterCategories = new List<CategoryData>();
            SwitchPairs = new List<ElementPairModel>();
            MainElements = new List<Element>();
            CutterElements = new List<Element>();

            MainCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_Toposolid));
            MainCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_Floors));
            MainCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_GenericModel));
            MainCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_Roofs));
            MainCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_Stairs));
            MainCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_StructuralColumns));
            MainCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_StructuralFraming));
            MainCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_StructuralFoundation));
            MainCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_Walls));
            MainCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_EdgeSlab));
            MainCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_ElectricalEquipment));

            // Reassigned with a sorted copy rather than sorted in place.
            MainCategories = MainCategories.OrderBy(m => m.CategoryNameProperty).ToList();

            CutterCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_Toposolid));
            CutterCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_Floors));
            CutterCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_GenericModel));
            CutterCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_Roofs));
            CutterCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_StructuralColumns));
            CutterCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_StructuralFraming));
            CutterCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_StructuralFoundation));
            CutterCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_Walls));
            CutterCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_Ceilings));
            CutterCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_EdgeSlab));
            CutterCategories.Add(new CategoryData(Doc, BuiltInCategory.OST_ElectricalEquipment));

            CutterCategories = CutterCategories.OrderBy(m => m.CategoryNameProperty).ToList();

            LoadSettings();
        }
        /// <summary>
        /// Called at the end of the constructor, so both options hold the last saved values until
        /// the caller changes them.
        /// </summary>
        public override void LoadSettings()
        {
            Override = Mitero.RevitXT.Properties.Settings.Default.MultiJoinOverride;
            OnlyIfOverlapped = Mitero.RevitXT.Properties.Settings.Default.MultiJoinOnlyIfOverlapped;
        }
        /// <summary>
        /// Writes both options back and persists them, so the next construction loads them through
        /// LoadSettings.
        /// </summary>
        public override void SaveSettings()
        {
            Settings.Default.MultiJoinOverride = Override;
            Settings.Default.MultiJoinOnlyIfOverlapped = OnlyIfOverlapped;
            Settings.Default.Save();
        }
        public override void Execute()
        {
            foreach (Element cutter in CutterElements)
            {
                foreach (Element main in MainElements)
                {
                    // Skips pairing an element with itself, which happens when one element sits in
                    // both lists.
                    if (main.Id.IntegerValueEx() != cutter.Id.IntegerValueEx())
                    {
                        try
                        {
                            // Marks pairs unjoined in this pass, so the overlap check below cannot
                            // leave them unjoined.
                            bool manualUnjoined = false;
                            if (JoinGeometryUtils.AreElementsJoined(Doc, main, cutter) && Override)
                            {
                                JoinGeometryUtils.UnjoinGeometry(Doc, main, cutter);
                                manualUnjoined = true;
                            }
                            // Checked again after the optional unjoin: a pair still joined at this
                            // point had Override off and is left as it was.
                            if (!JoinGeometryUtils.AreElementsJoined(Doc, main, cutter))
                            {
                                // Example: with OnlyIfOverlapped on, a pair that was never joined
                                // and does not overlap reaches continue, so it is neither joined
                                // nor recorded.
                                if (OnlyIfOverlapped && !manualUnjoined && !Intersection.IsOverlapped(main, cutter))
                                {
                                    continue;
                                }
                                JoinGeometryUtils.JoinGeometry(Doc, main, cutter);
                                // The join happens now; the switch itself waits until
                                // UpdateJoinOrder runs.
                                if (SwitchJoinOrder(main, cutter))
                                {
                                    SwitchPairs.Add(new ElementPairModel() { Element1 = main, Element2 = cutter });
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on one pair is logged against the main element's id, and
                            // the loops carry on with the next pair.
                            Logs.Add(new LogModel(ex.Message, LogLevel.Error) { FailingElementId = main.Id });
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Applies the switch for each recorded pair, in the order Execute added them.
        /// </summary>
        public void UpdateJoinOrder()
        {
            foreach (ElementPairModel item in SwitchPairs)
            {
                item.SwitchJoinOrder(Doc);
            }
        }
        /// <summary>
        /// Returns true only for the main/cutter category combinations listed in the condition
        /// below. Example: main wall and cutter floor match the wall branch (mc == c9, cc == c1),
        /// so the pair is recorded. Main floor and cutter wall fall into the floor branches, which
        /// accept only foundation or precast framing cutters, so the result is false.
        /// </summary>
        private bool SwitchJoinOrder(Element main, Element cutter)
        {
            long mc = main.Category.GetHashCode();
            long cc = cutter.Category.GetHashCode();
            long c1 = BuiltInCategory.OST_Floors.GetHashCodeEx();
            long c2 = BuiltInCategory.OST_Toposolid.GetHashCodeEx();
            long c3 = BuiltInCategory.OST_GenericModel.GetHashCodeEx();
            long c4 = BuiltInCategory.OST_Roofs.GetHashCodeEx();
            long c5 = BuiltInCategory.OST_StructuralColumns.GetHashCodeEx();
            long c6 = BuiltInCategory.OST_StructuralFoundation.GetHashCodeEx();
            long c7 = BuiltInCategory.OST_StructuralFraming.GetHashCodeEx();
            long c8 = BuiltInCategory.OST_EdgeSlab.GetHashCodeEx();
            long c9 = BuiltInCategory.OST_Walls.GetHashCodeEx();
            long c10 = BuiltInCategory.OST_Ceilings.GetHashCodeEx();
            // The structural and precast flags only matter in the floor, framing and wall
            // branches; each is false when its parameter is missing.
            bool mainIsStructural = IsStructuralElement(main);
            bool cutterIsStructural = IsStructuralElement(cutter);
            bool mainPrecast = IsPrecastElement(main);
            bool cutterPrecast = IsPrecastElement(cutter);
            // The column and ceiling branches accept a cutter in category c6 only when that cutter
            // is also a Floor object.
            if (mc == c1 && cc == c6 ||
                (mc == c1 && cc == c7 && cutterPrecast) ||
                mc == c4 && (cc == c2 || cc == c5 || cc == c7 || cc == c6) ||
                mc == c5 && (cc == c1 || cc == c9 || (cc == c6 && cutter as Floor != null)) ||
                mc == c10 && (cc == c1 || cc == c9 || (cc == c6 && cutter as Floor != null)) ||
                mc == c7 && (cc == c1 || cc == c10 || cc == c5 || cc == c6 || (cc == c9 && cutterIsStructural && !mainPrecast)) ||
                mc == c8 && (cc == c1 || cc == c3 || cc == c4 || cc == c5 || cc == c7 || cc == c6) ||
                mc == c9 && (cc == c1 || cc == c10 || cc == c4 || cc == c2 || cc == c6 ||
                (cc == c5 && !mainIsStructural) || (cc == c7 && !mainIsStructural) || (cc == c7 && mainIsStructural && cutterPrecast)))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True only for family instances whose family's SWITCH_FAMILY_TYPE parameter reads 5.
        /// Elements that are not FamilyInstance, such as system walls or floors, always give false.
        /// </summary>
        private bool IsPrecastElement(Element elem)
        {
            bool isPrecast = false;
            FamilyInstance fi = elem as FamilyInstance;
            if (fi != null)
            {
                Parameter p = fi.Symbol.Family.get_Parameter(BuiltInParameter.SWITCH_FAMILY_TYPE);
                if (p != null)
                {
                    isPrecast = p.AsInteger() == 5;
                }
            }
            return isPrecast;
        }
        /// <summary>
        /// True only when the element's STRUCTURAL_MATERIAL_TYPE parameter exists and reads 1;
        /// elements without that parameter count as non-structural.
        /// </summary>
        private bool IsStructuralElement(Element elem)
        {
            bool isStructural = false;
            Parameter p = elem.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_TYPE);
            if (p != null)
            {
                isStructural = p.AsInteger() == 1;
            }
            return isStructural;
        }
    }
}
