/*
 * Builds a display record for a Revit view or sheet, holding names, number, a localized type
 * label, the dependent-view host, a sorting index and the project-browser flag. All work happens
 * in the constructor. The caller supplies the document, every viewport element and a map from
 * schedule name to schedule view; the sheet branch uses these to collect the ids of everything
 * placed on the sheet. The viewDelete flag is passed to ViewSortingIndex and also changes when
 * schedules return early. Later steps overwrite earlier values: an assembly view's name and type
 * label are rewritten after the type label has been computed.
 */
namespace Mitero.RevitXT.Library.Data
{
    using System.Collections.Generic;
    using Autodesk.Revit.DB;
    using Extensions;
    using Mitero.Library;
    using Mitero.Library.Extensions;
    using static Mitero.Library.Locale;

    [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class ViewData
    {
        /// <summary>
        /// Each constant's value equals the name of the property it refers to, so other code can
        /// name those properties by string.
        /// </summary>
        public const string VIEW_NAME_PROPERTY = "ViewNameProperty";
        public const string VIEW_NUMBER_PROPERTY = "ViewNumberProperty";
        public const string VIEW_DESCRIPTION_PROPERTY = "ViewDescriptionProperty";
        public const string VIEW_TYPE_PROPERTY = "ViewTypeProperty";
        public const string VIEW_FAMILY_NAME_PROPERTY = "ViewFamilyNameProperty";
        public const string VIEW_OBJECT_PROPERTY = "ViewObjectProperty";
        public const string DEPENDENCY_PROPERTY = "DependencyProperty";
        public const string VIEW_SORTING_INDEX_PROPERTY = "ViewSortingIndexProperty";

        public View ViewObj { get; set; }

        public string ViewNameProperty { get; set; }
        public string ViewNumberProperty { get; set; }

        /// <summary>
        /// Example: number "A101" and name "Plan" give "A101 Plan". Only the sheet branch sets
        /// ViewNumberProperty, so for other views this is just the name.
        /// </summary>
        public string ViewDescriptionProperty
        {
            get
            {
                if (ViewNumberProperty.IsNotEmpty())
                {
                    return $"{ViewNumberProperty} {ViewNameProperty}";
                }
                return ViewNameProperty;
            }
        }

        public string ViewTypeProperty { get; set; }
        public string ViewFamilyNameProperty { get; set; }
        public string ViewObjectProperty { get; set; }
        public string DependencyProperty { get; set; }
        public bool IsProjectBrowserView { get; set; }
        public int ViewSortingIndexProperty { get; set; }
        /// <summary>
        /// The ids are of mixed kinds: views placed on the sheet, ScheduleSheetInstance ids, and
        /// the schedule views those instances show.
        /// </summary>
        public List<ElementId> ViewsOnSheet { get; set; }
        public bool IsSheet { get; set; }
        public bool Checked { get; set; }

        public ViewData(View view, Document doc, bool viewDelete, List<Element> allViewports, Dictionary<string, View> schedules)
        {
            ViewObj = view;
            ViewsOnSheet = new List<ElementId>();
            IsSheet = false;

            var sheet = ViewObj as ViewSheet;
            if (sheet != null)
            {
                // The sheet label has the form "number - name", for example "A101 - Plan".
                ViewNameProperty = $"{ViewObj.ParseParameter(BuiltInParameter.SHEET_NUMBER)} - {ViewObj.ParseParameter(BuiltInParameter.SHEET_NAME)}";
                ViewNumberProperty = ViewObj.ParseParameter(BuiltInParameter.SHEET_NUMBER)?.ToString();
                foreach (var viewOnSheet in sheet.GetViews())
                {
                    ViewsOnSheet.Add(viewOnSheet.Id);
                }
                // Every ScheduleSheetInstance in the document whose owner is this sheet adds its
                // own instance id.
                foreach (var vp in Selection.GetByClass<ScheduleSheetInstance>(doc))
                {
                    var s = vp as ScheduleSheetInstance;
                    if (s != null && s.OwnerViewId == sheet.Id)
                    {
                        ViewsOnSheet.Add(s.Id);
                    }
                }
                // The same sheet's schedule instances, found in allViewports, also add the id of
                // the schedule view looked up by instance name. An instance whose name is not a
                // key in schedules adds nothing here.
                foreach (var element in allViewports)
                {
                    var s = element as ScheduleSheetInstance;
                    if (s != null && s.OwnerViewId == sheet.Id && schedules.ContainsKey(s.Name))
                    {
                        ViewsOnSheet.Add(schedules[s.Name].Id);
                    }
                }

                IsSheet = true;
            }
            else
            {
                ViewNameProperty = ((Element)ViewObj).Name;
            }

            // A view without the dependent-host parameter gets an empty string rather than null.
            var hostP = ViewObj.get_Parameter(BuiltInParameter.DEPENDENT_VIEW_ASSOCIATED_HOST_VIEW);
            if (hostP != null)
            {
                DependencyProperty = hostP.ParseParameter(doc);
            }
            else
            {
                DependencyProperty = string.Empty;
            }
            // The ViewType enum name goes through CamelCaseToString and TranslateEnums, then gets
            // " VT" appended; the result is the key passed to _T.
            ViewTypeProperty = _T(ViewObj.ViewType.ToString().CamelCaseToString().TranslateEnums().ConcatWith(" VT"));
            ViewSortingIndexProperty = ViewObj.ViewSortingIndex(viewDelete);
            IsProjectBrowserView = ViewObj.IsViewInUI();

            // For templates, and for views that return early below, ViewObjectProperty stays null.
            if (!ViewObj.IsTemplate)
            {
                // Because && binds tighter than ||, this returns for every drawing sheet. It also
                // returns for a titleblock revision schedule, but only when viewDelete is true.
                if (ViewObj.ViewType == ViewType.DrawingSheet ||
                    (ViewObj.ViewType == ViewType.Schedule && viewDelete) &&
                    ViewObj as ViewSchedule != null && ((ViewSchedule)ViewObj).IsTitleblockRevisionSchedule)
                {
                    return;
                }

                // Order matters here: the name is prefixed with the type label before that label
                // is replaced. Example: type "Section", name "S1" and assembly "A1" give name
                // "Section: S1" and type "Assembly: A1".
                if (ViewObj.AssociatedAssemblyInstanceId != ElementId.InvalidElementId)
                {
                    var ai = doc.GetElementFromDocument(ViewObj.AssociatedAssemblyInstanceId) as AssemblyInstance;
                    if (ai != null)
                    {
                        ViewNameProperty = $"{ViewTypeProperty}: {ViewNameProperty}";
                        ViewObjectProperty = ai.Name;
                        ViewTypeProperty = $"{_T("Assembly")}: {ai.Name}";
                    }
                }
                else
                {
                    ViewObjectProperty = _T("Project");
                }
            }
        }

        /// <summary>
        /// Joins the final type label and name with a hyphen, including any assembly rewrite done
        /// in the constructor.
        /// </summary>
        public string GetFullName()
        {
            return ViewTypeProperty + "-" + ViewNameProperty;
        }
    }
}
