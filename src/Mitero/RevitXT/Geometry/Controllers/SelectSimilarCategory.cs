/*
 * Selects every element that shares a category with the current selection, in the whole model or
 * in the active view, as chosen in a small popup. The popup opens at the cursor, kept inside
 * Revit's drawing area, and is shown modally. On OK, the distinct categories of the selection are
 * gathered, the elements of those categories are collected, and the selection is replaced by them.
 * On Cancel, the selection is left unchanged.
 */
namespace Mitero.RevitXT.Geometry.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Autodesk.Revit.DB;
    using Mitero.Library.Popups;
    using Mitero.RevitXT.Library;
    using Mitero.RevitXT.Library.Controllers;
    using Mitero.RevitXT.Library.Extensions;
    using Point = System.Drawing.Point;
    using Rectangle = Autodesk.Revit.DB.Rectangle;

    internal class SelectSimilarCategory : RvtController
    {
        internal SelectSimilarCategory(Autodesk.Revit.UI.UIApplication uiapp) : base(uiapp)
        {
        }
        public override void Execute()
        {
            List<BuiltInCategory> selCategory = new List<BuiltInCategory>();
            using (ProjectOrView  popup       = new ProjectOrView())
            {

            // Each axis is pulled back inside the drawing area, right and bottom first, then left
            // and top. If the popup is larger than the area, its left or top edge wins. For
            // example, with extents Right 1000 and popup Width 200, a cursor X of 900 becomes 800.
            Point location = Cursor.Position;
            Rectangle         extents      = UiApp.DrawingAreaExtents;
            if (location.X + popup.Width > extents.Right) location.X  = extents.Right - popup.Width;
            if (location.X < extents.Left) location.X = extents.Left;
            if (location.Y + popup.Height > extents.Bottom) location.Y= extents.Bottom - popup.Height;
            if (location.Y < extents.Top) location.Y = extents.Top;

            popup.Left = location.X;
            popup.Top  = location.Y;

            if (popup.ShowDialog(HWndRevit) == DialogResult.OK)
            {
                foreach (Element el in RvtSelection.GetElements(Doc))
                {
                    // The Contains check keeps each category once, in the order first met.
                    if( !selCategory.Contains( el.Category.ToBuiltinCategory()) )
                    {
                        selCategory.Add(el.Category.ToBuiltinCategory());
                    }
                }

                List<Element> similarCat;
                // A CommandIndex of 1 means the whole model, and any other value means the active
                // view.
                if ( popup.CommandIndex == 1 )
                {
                    similarCat = Selection.GetFromModel(Doc, selCategory.ToArray());
                }
                else
                {
                    similarCat = Selection.GetFromActiveView(Doc, selCategory.ToArray());
                }

                // The old selection is cleared first, so the result holds only the collected
                // elements.
                RvtSelection.ClearSelection();
                List<ElementId> elementID = new List<ElementId>();
                foreach (Element element in similarCat)
                {
                    elementID.Add(element.Id);
                }

                RvtSelection.Add(elementID, Doc);
            }
            }
        }
    }
}
