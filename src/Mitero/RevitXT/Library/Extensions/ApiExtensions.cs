/*
 * Extension methods over the Revit API, grouped by task: looking up an element's type and phases,
 * placing views on sheets and finding an existing viewport, reading sheet and view parameters as
 * strings, and working with tag leaders. Other groups turn ForgeTypeId values into labels, give
 * thin id and hash conversions, and pick a dark-theme icon path. The methods hold no state; each
 * reads or changes the document passed in or reached through its arguments. The create and set
 * methods change the document, so Revit needs them to run inside an open transaction.
 */
using Autodesk.Revit.DB;
using System.Linq;
using System;
using Mitero.Library.Extensions;
using Autodesk.Revit.UI;

namespace Mitero.RevitXT.Library.Extensions;
using View = Autodesk.Revit.DB.View;

internal static class ApiExtensions {
    /// <summary>
    /// Gives null when the element has no type id, and also when the looked-up element is not an
    /// ElementType, because of the as-cast.
    /// </summary>
    public static ElementType GetObjectType(this Element element) {
        if (element.GetTypeId() != ElementId.InvalidElementId)
            return Selection.GetById(element.Document, element.GetTypeId()) as ElementType;
        return null;
    }

    /// <summary>
    /// The phase is looked up in the given doc rather than element.Document; the as-cast gives null
    /// when the found element is not a Phase.
    /// </summary>
    public static Phase GetCreatedPhaseId(this Element element, Document doc) {
        return Selection.GetById(doc, element.CreatedPhaseId) as Phase;
    }

    public static Phase GetDemolishedPhaseId(this Element element, Document doc) {
        return Selection.GetById(doc, element.DemolishedPhaseId) as Phase;
    }

    /// <summary>
    /// Schedules are placed as ScheduleSheetInstance and any other view through Viewport.Create, so
    /// callers can pass either kind of view.
    /// </summary>
    public static Element CreateNewViewport(this ViewSheet nsh, View view, XYZ insertion) {
        Element result = null;
        if (view is ViewSchedule)
            result = ScheduleSheetInstance.Create(view.Document, nsh.Id, view.Id, insertion);
        else
            result = Viewport.Create(view.Document, nsh.Id, view.Id, insertion);
        return result;
    }

    /// <summary>
    /// Scans every viewport in the model and returns the first one whose sheet number and view name
    /// match this sheet and viewName, or null if none matches or the sheet has no sheet number
    /// parameter.
    /// </summary>
    public static Element GetViewport(this ViewSheet sheet, Document doc, string viewName) {
        var pSheetNility = sheet.get_Parameter(BuiltInParameter.SHEET_NUMBER);
        if (pSheetNility == null) return null;
        var sheetNility = pSheetNility.ParseParameter(doc);
        foreach (var element in doc.GetFromModel(BuiltInCategory.OST_Viewports)) {
            // A viewport counts only when Revit reports a bounding box for it in this sheet view;
            // a null box skips it.
            var bb = element.get_BoundingBox(sheet);
            var p1 = element.get_Parameter(BuiltInParameter.VIEWPORT_SHEET_NUMBER);
            var p2 = element.get_Parameter(BuiltInParameter.VIEWPORT_VIEW_NAME);
            if (p1 != null && bb != null && sheetNility.IsEqualTo(p1.ParseParameter(doc)) && p2.ParseParameter(doc).IsEqualTo(viewName))
                return element;
        }
        return null;
    }

    public static Element CreateScheduleInstance(this ViewSheet sh, ViewSchedule inst, XYZ point) {
        return ScheduleSheetInstance.Create(sh.Document, sh.Id, inst.Id, point);
    }

    public static Element CreateViewport(this ViewSheet sh, Element v3, XYZ point) {
        return Viewport.Create(sh.Document, sh.Id, v3.Id, point);
    }

    /// <summary>
    /// Gives an empty string when the view lacks the parameter; AsString on a present parameter can
    /// still give null.
    /// </summary>
    public static string GetDetailNumber(this View view) {
        var parameter = view.get_Parameter(BuiltInParameter.VIEW_DETAIL_NUMBER);
        if (parameter != null) return parameter.AsString();
        return string.Empty;
    }

    public static string GetViewportDetailNumber(this View view) {
        var parameter = view.get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER);
        if (parameter != null) return parameter.AsString();
        return string.Empty;
    }

    public static string GetSheetNumber(this View view) {
        var parameter = view.get_Parameter(BuiltInParameter.SHEET_NUMBER);
        if (parameter != null) return parameter.AsString();
        return string.Empty;
    }

    /// <summary>
    /// Joins number and name, so "A101" and "Plan" give "A101 - Plan"; a missing parameter leaves
    /// its part empty, giving " - " when both are missing.
    /// </summary>
    public static string GetSheetTitle(this View view) {
        string sheetNumber = string.Empty;
        string sheetName = string.Empty;
        Parameter p1 = view.get_Parameter(BuiltInParameter.SHEET_NUMBER);
        Parameter p2 = view.get_Parameter(BuiltInParameter.SHEET_NAME);
        if (p1 != null) sheetNumber = p1.AsString();
        if (p2 != null) sheetName = p2.AsString();
        return string.Format("{0} - {1}", sheetNumber, sheetName);
    }

    public static ProjectPosition GetProjectPositionFromLocation(this ProjectLocation projectLocation, XYZ origin) {
        return projectLocation.GetProjectPosition(origin);
    }

    /// <summary>
    /// Tags the whole element through a Reference built from it and creates the tag without a
    /// leader.
    /// </summary>
    public static IndependentTag CreateIndependentTag(this Document doc, View view, Element e, TagOrientation orientation, XYZ point, FamilySymbol fsm) {
        Reference r = new Reference(e);
        return IndependentTag.Create(doc, fsm.Id, view.Id, r, false, orientation, point);
    }

    public static void SetPattern(this OverrideGraphicSettings ogs, ElementId id) {
        ogs.SetSurfaceForegroundPatternId(id);
    }

    public static void SetPatternColor(this OverrideGraphicSettings ogs, Color c2) {
        ogs.SetSurfaceForegroundPatternColor(c2);
    }

    public static bool IsLeaderVisibleEx(this IndependentTag tg, Reference reference) {
        return tg.IsLeaderVisible(reference);
    }

    /// <summary>
    /// Looks only at the first tagged reference; any exception from the API calls is turned into
    /// false.
    /// </summary>
    public static bool ItHasElbow(this IndependentTag tg) {
        try {
            var r1 = tg.GetTaggedReferences().FirstOrDefault();
            if (r1 != null && tg.HasLeader && tg.IsLeaderVisibleEx(r1)) return tg.HasLeaderElbow(r1);
            return false;
        } catch (Exception) {
            return false;
        }
    }

    /// <summary>
    /// Every leader helper below uses the same guard: a first tagged reference, a leader, and that
    /// leader visible. Getters return XYZ.Zero when it fails, which looks the same as a real point
    /// at the origin; setters then do nothing.
    /// </summary>
    public static XYZ GetTagLeaderEnd(this IndependentTag tg) {
        var r1 = tg.GetTaggedReferences().FirstOrDefault();
        if (r1 != null && tg.HasLeader && tg.IsLeaderVisibleEx(r1)) return tg.GetLeaderEnd(r1);
        return XYZ.Zero;
    }

    public static void SetTagLeaderEnd(this IndependentTag tg, XYZ pt) {
        var r1 = tg.GetTaggedReferences().FirstOrDefault();
        if (r1 != null && tg.HasLeader && tg.IsLeaderVisibleEx(r1)) {
            tg.SetLeaderEnd(r1, pt);
        }
    }

    public static XYZ GetTagLeaderElbow(this IndependentTag tg) {
        var r1 = tg.GetTaggedReferences().FirstOrDefault();
        if (r1 != null && tg.HasLeader && tg.IsLeaderVisibleEx(r1)) return tg.GetLeaderElbow(r1);
        return XYZ.Zero;
    }

    public static void SetTagLeaderElbow(this IndependentTag tg, XYZ pt) {
        var r1 = tg.GetTaggedReferences().FirstOrDefault();
        if (r1 != null && tg.HasLeader && tg.IsLeaderVisibleEx(r1)) {
            tg.SetLeaderElbow(r1, pt);
        }
    }

    /// <summary>
    /// Only the first tagged id is returned; a tag with none gives null.
    /// </summary>
    public static LinkElementId GetTaggedElementId(this IndependentTag t) {
        return t.GetTaggedElementIds().FirstOrDefault();
    }
    
    /// <summary>
    /// The preset invalid id is overwritten by TryParse in every case.
    /// </summary>
    public static bool TryParseFix(this string value, out ElementId eId) {
        eId = ElementId.InvalidElementId;
        return ElementId.TryParse(value, out eId);
    }
    
    /// <summary>
    /// Checks run in order: spec, unit, category, group, parameter. For a category with no doc, the
    /// enum name such as "OST_Walls" is returned; with a doc, the category's name in it, or null if
    /// the doc has none. Anything else gets the translated "UNKNOWN".
    /// </summary>
    public static string GetLabelForEx(this ForgeTypeId forgeTypeId, Document doc = null) {
        if (SpecUtils.IsSpec(forgeTypeId))
            return LabelUtils.GetLabelForSpec(forgeTypeId);
        if (UnitUtils.IsUnit(forgeTypeId))
            return LabelUtils.GetLabelForUnit(forgeTypeId);
        if (Category.IsBuiltInCategory(forgeTypeId))
        {
            var builtInCat = Category.GetBuiltInCategory(forgeTypeId);
            if(doc == null)
                return Enum.GetName(typeof(BuiltInCategory), builtInCat);
            return Category.GetCategory(doc, builtInCat)?.Name;
        }
        if (Autodesk.Revit.DB.ParameterUtils.IsBuiltInGroup(forgeTypeId))
            return LabelUtils.GetLabelForGroup(forgeTypeId);
        if (Autodesk.Revit.DB.ParameterUtils.IsBuiltInParameter(forgeTypeId))
            return LabelUtils.GetLabelForBuiltInParameter(forgeTypeId);
        return "UNKNOWN".Translate();
    }
    
    public static ForgeTypeId ParameterGroupEx(this Definition definition) => definition.GetGroupTypeId();

    public static ElementId NewElementIdEx(this long id) => new ElementId(id);
    
    public static long IntegerValueEx(this ElementId eId) => eId.Value;
    
    /// <summary>
    /// The enum's numeric value, widened to long.
    /// </summary>
    public static long GetHashCodeEx(this BuiltInCategory category) => (long)category;
    
    public static long GetValueFix(this ElementId id) => id.Value;
    
    /// <summary>
    /// Both hashes come from the ForgeTypeId, so equal group or data type ids give equal hashes.
    /// </summary>
    public static int GetGroupHashEx(this Definition definition) => definition.GetGroupTypeId().GetHashCode();
    public static int GetDataTypeHashFix(this Definition definition) => definition.GetDataType().GetHashCode();

    /// <summary>
    /// In the dark theme "icon.png" becomes "icon_dark.png". That path is used only when the file
    /// exists and its file name does not contain "mitero" in any letter case; otherwise the input
    /// comes back unchanged. Replace swaps every ".png" in the path, not only the extension.
    /// </summary>
    public static string ToDarkMode(this string str)
    {
       if(UIThemeManager.CurrentTheme == UITheme.Dark)
       {
           string darkPath = str.Replace(".png", "_dark.png");
           if(System.IO.File.Exists(darkPath) && !new System.IO.FileInfo(darkPath).Name.ToLower().Contains("mitero"))
               return darkPath;
       }
        return str;
    }
}
