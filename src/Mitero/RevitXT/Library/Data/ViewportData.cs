/*
 * Wraps one item placed on a sheet, either a viewport or a schedule instance, for editing in a
 * grid. Each constructor sets the matching handle, RvtViewport or RvtSchedule, and leaves the
 * sheet fields and alignment fields for the caller to fill. SaveData turns the AlignX and AlignY
 * text into project lengths. It then moves the element so the upper-left corner of its bounding
 * box on ParentSheetObj lands at that point, so ParentSheetObj must be set first. GetView and
 * GetName resolve the underlying view or the name from whichever handle is set.
 */
using System;

namespace Mitero.RevitXT.Library.Data
{
    using Autodesk.Revit.DB;
    using System.ComponentModel;
    using Extensions;
    using Mitero.Library.Extensions;

    public class ViewportData
    {
        /// <summary>
        /// Each field's value equals the name of a property in this class.
        /// </summary>
        public static string OLD_VIEWPORT_NAME_PROPERTY = "OldViewportName";
        public static string TITLE_ON_SHEET_PROPERTY = "TitleOnSheet";
        public static string VIEWPORT_NAME_PROPERTY = "ViewportName";
        public static string ALIGN_X_PROPERTY = "AlignX";
        public static string ALIGN_Y_PROPERTY = "AlignY";
        public static string SHEET_NUMBER_PROPERTY = "SheetNumber";
        public static string SHEET_NAME_PROPERTY = "SheetName";
        public static string VIEW_NUMBER_PROPERTY = "ViewNumber";
        public static string VIEPORT_TITLE_PROPERTY = "ViewPortTitle";


        [Browsable(false)]
        public Element ViewportObj { get; set;}

        [ReadOnly(true)]
        public string OldViewportName { get; set; }

        [ReadOnly(true)]
        public string TitleOnSheet { get; set; }
        public string ViewportName { get; set; }

        public string AlignX { get; set; }
        public string AlignY { get; set; }

        public string SheetNumber { get; set; }

        public string SheetName { get; set; }

        public string ViewNumber { get; set; }

        /// <summary>
        /// Falls back to the view description when no detail number is present. For schedules this
        /// is the schedule instance name.
        /// </summary>
        public string ViewPortTitle
        {
            get
            {
                if (TitleOnSheet.IsEmpty())
                {
                    return OldViewportName;
                }
                return TitleOnSheet;
            }
        }

        public Viewport RvtViewport
        {
            get;
            set;
        }

        public ScheduleSheetInstance RvtSchedule
        {
            get;
            set;
        }

        [Browsable(false)]
        public ViewSheet ParentSheetObj { get;set; }

        /// <summary>
        /// RvtViewport is null when the element is not a Viewport. AlignX, AlignY, SheetNumber,
        /// SheetName and ParentSheetObj are not set here.
        /// </summary>
        public ViewportData(Element viewportObj)
        {
            ViewportObj = viewportObj;
            OldViewportName = ViewportObj.ParseParameter(BuiltInParameter.VIEW_DESCRIPTION)?.ToString();
            ViewportName = String.Empty;
            TitleOnSheet = ViewportObj.ParseParameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER)?.ToString();

            ViewNumber = viewportObj.ParseParameter(BuiltInParameter.VIEWPORT_SHEET_NUMBER)?.ToString();

            RvtViewport = ViewportObj as Viewport;
        }

        /// <summary>
        /// OldViewportName, ViewportName and ViewNumber stay null for schedules.
        /// </summary>
        public ViewportData(ScheduleSheetInstance schedule)
        {
            ViewportObj = schedule;
            TitleOnSheet = schedule.Name;
            RvtSchedule = schedule;
        }

        /// <summary>
        /// Each alignment text is converted to a length, then reassigned from GetProjectLength
        /// given both the text and that length.
        /// </summary>
        internal void SaveData(ProjectUnitData pud)
        {
            var doc = ViewportObj.Document;
            var newAlign = pud.GetProjectLength(AlignX);
            AlignX = pud.GetProjectLength(AlignX, newAlign);
            var newAlignY = pud.GetProjectLength(AlignY);
            AlignY = pud.GetProjectLength(AlignY, newAlignY);
            var viewportBBox = ViewportObj.get_BoundingBox(ParentSheetObj);
            // The offset is the target point minus the box's (Min.X, Max.Y) corner, which moves
            // the upper-left corner to (AlignX, AlignY). Example: Min.X 0.2, Max.Y 0.8 and target
            // (0.5, 0.5) give a move of (0.3, -0.3, 0).
            ViewportObj.MoveElement(doc, new XYZ(newAlign, newAlignY, 0) - new XYZ(viewportBBox.Min.X, viewportBBox.Max.Y, 0));
            ViewportObj.UpdateGraphics(doc);
        }

        /// <summary>
        /// Returns null when the referenced element is missing or is not a View. Schedule instances
        /// whose name contains "&lt;Revision Schedule&gt;" never resolve to a view.
        /// </summary>
        public View GetView(Document doc)
        {
            View v = null;
            if (RvtViewport != null)
            { 
                var viewId =  RvtViewport.ViewId;
                var viewElem = doc.GetElementFromDocument(viewId);
                if (viewElem != null)
                {
                    v = viewElem as View;
                }
            }
            if (RvtSchedule != null && !RvtSchedule.Name.Contains("<Revision Schedule>"))
            {
                var viewElem = doc.GetElementFromDocument(RvtSchedule.ScheduleId);
                if (viewElem != null)
                {
                    v = viewElem as View;
                }
            }
            return v;
        }

        /// <summary>
        /// Returns an empty string when neither handle is set; a schedule name takes precedence if
        /// both are.
        /// </summary>
        public string GetName()
        {
            string name = string.Empty;
            if (RvtViewport != null)
            {
                name = RvtViewport.GetViewName();
            }
            if (RvtSchedule != null)
            {
                name = RvtSchedule.Name;
            }
            return name;
        }
    }
}
