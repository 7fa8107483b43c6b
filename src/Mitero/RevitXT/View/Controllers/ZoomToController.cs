/*
 * Lists placed rooms and spaces from the host model and its links for a tree view, filters them by
 * text, and zooms the active view to the ones chosen. ReadData fills ModelElements and names the
 * display and grouping fields, and FilterData derives FilteredElements from ModelElements.
 * CheckedToSelected and FilterSelected append to SelectedElements. ZoomToSelected frames the
 * combined extent of SelectedElements and sets ElementInActiveView.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

using Mitero.Library.Extensions;
using Mitero.Library.Components;

using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.View.Models;
using Mitero.RevitXT.Properties;

namespace Mitero.RevitXT.View.Controllers
{
    using Math = System.Math;
    class ZoomToController : RvtController
    {
        private BuiltInCategory _bic;
        public List<ZoomToModel> ModelElements { get; set; }
        
        public List<ZoomToModel> FilteredElements { get; set; }
        
        public List<ZoomToModel> SelectedElements { get; set; }

        public string TreeViewDisplayMembers { get; set; }

        public string TreeViewGroupingMembers { get; set;  }

        /// <summary>
        /// Set by ZoomToSelected: true when at least one selected element's id is found among the
        /// active view's elements of the selected categories.
        /// </summary>
        public bool ElementInActiveView { get; set; }

        internal ZoomToController(UIApplication uiapp, BuiltInCategory bic) : base(uiapp)
        {
            _bic = bic;

            ModelElements = new List<ZoomToModel>();
            SelectedElements = new List<ZoomToModel>();
        }

        public override void Execute()
        {

        }

        /// <summary>
        /// Rooms and spaces come from the host first and then from links. Unplaced rooms are
        /// dropped before the list is sorted by Number in default string order.
        /// </summary>
        public override void ReadData()
        {
            var t = Selection.GetFromModel(Doc, BuiltInCategory.OST_Rooms);
            t.AddRange(Selection.GetFromModel(Doc, BuiltInCategory.OST_MEPSpaces));

            t.AddRange(Selection.GetFromLinks(Doc, BuiltInCategory.OST_Rooms));
            t.AddRange(Selection.GetFromLinks(Doc, BuiltInCategory.OST_MEPSpaces));



            ModelElements.Clear();
            foreach (var e in t)
            {
                ZoomToModel m = new ZoomToModel(e);
                if (!m.IsUnplacedRoom)
                {
                    ModelElements.Add(m);
                }
            }

            ModelElements = ModelElements.OrderBy(m => m.Number).ToList();

            // The grouping string lists several fields separated by commas.
            this.TreeViewDisplayMembers = "Description";
            this.TreeViewGroupingMembers = "FileName" 
                                            + "," + "Level"
                                            + "," + "Category";
        }

        public override void FilterData(string filter)
        {
            if (filter.IsEmpty())
            {
                // Both branches sort by Number with a NaturalSortComparer rather than the default
                // order used in ReadData.
                FilteredElements = ModelElements.OrderBy(m => m.Number, new NaturalSortComparer<string>(true)).ToList();
            }
            else
            {
                // Matching is case-insensitive against Description, FileName or Level; Number is
                // not searched.
                FilteredElements = ModelElements.Where(m => m.Description.ContainsIgnoreCase(filter)
                                                            || m.FileName.ContainsIgnoreCase(filter)
                                                            || m.Level.ContainsIgnoreCase(filter))
                                                .OrderBy(m => m.Number, new NaturalSortComparer<string>(true)).ToList();
            }
        }

        public void CheckedToSelected(object nodeValue)
        {
            // Node values that are not a ZoomToModel are ignored. A model checked twice is added
            // twice.
            ZoomToModel nodeModel = nodeValue as ZoomToModel;
            if (nodeModel != null){
                SelectedElements.Add(nodeModel);
            }
        }

        internal void ZoomToSelected()
        {
            this.ElementInActiveView = false;

            List<BuiltInCategory> builtInCategories = [];
            List<long> ids = [];
            BoundingBoxXYZ bb = null;
            bool bfirst = false;
            double minX = 0;
            double minY = 0;
            double minZ = 0;
            double maxX = 0;
            double maxY = 0;
            double maxZ = 0;

            foreach (var model in SelectedElements)
            {
                Category c = model.RvtElement.Category;
                if (c != null && !builtInCategories.Contains(c.ToBuiltinCategory()))
                {
                    builtInCategories.Add(c.ToBuiltinCategory());
                }
                ids.Add(model.RvtElement.Id.IntegerValueEx());

                // The first model with a bounding box seeds the extents and sets bfirst. While bb
                // stays null, each later model is tried as the seed.
                if (bb == null)
                {
                    bb = model.GetBoundingBox(UiApp);
                    if (bb != null)
                    {
                        // Only the transform origin is added to Min and Max, so the box is shifted
                        // but not rotated. Example: Min (0,0,0) and Max (10,5,3) with origin
                        // (100,0,0) give (100,0,0) to (110,5,3).
                        XYZ org = bb.Transform.Origin;
                        minX = bb.Min.X + org.X;
                        minY = bb.Min.Y + org.Y;
                        minZ = bb.Min.Z + org.Z;
                        maxX = bb.Max.X + org.X;
                        maxY = bb.Max.Y + org.Y;
                        maxZ = bb.Max.Z + org.Z;
                        bfirst = true;
                    }

                }
                else
                {
                    BoundingBoxXYZ bb1 = model.GetBoundingBox(UiApp);
                    if (bb1 != null)
                    {
                        XYZ transform = bb1.Transform.Origin;
                        minX = Math.Min(minX, bb1.Min.X + transform.X);
                        minY = Math.Min(minY, bb1.Min.Y + transform.Y);
                        minZ = Math.Min(minZ, bb1.Min.Z + transform.Z);
                        maxX = Math.Max(maxX, bb1.Max.X + transform.X);
                        maxY = Math.Max(maxY, bb1.Max.Y + transform.Y);
                        maxZ = Math.Max(maxZ, bb1.Max.Z + transform.Z);
                    }
                }
            }

            UIView uiView = UiDoc.GetActiveUiView();

            if (uiView != null && bfirst == true)
            {
                // A flat extent on any axis is widened by 2 × Eps on the min side, so the
                // rectangle passed to ZoomAndCenterRectangle is not zero-thick on that axis.
                if (minX.EQ(maxX))
                {
                    minX -= Mitero.Library.Math.Eps * 2;
                }
                if (minY.EQ(maxY))
                {
                    minY -= Mitero.Library.Math.Eps * 2;
                }
                if (minZ.EQ(maxZ))
                {
                    minZ -= Mitero.Library.Math.Eps * 2;
                }

                XYZ xyz0 = new XYZ(minX, minY, minZ);
                XYZ xyz1 = new XYZ(maxX, maxY, maxZ);

                uiView.ZoomAndCenterRectangle(xyz0, xyz1);
            }

            // Membership is tested by comparing the selected ids with the integer ids of
            // active-view elements in the gathered categories. The first match sets
            // ElementInActiveView and returns.
            if (builtInCategories.Count > 0)
            {
                var test = Selection.GetFromActiveView(Doc, builtInCategories.ToArray());

                foreach (var id in ids)
                {
                    int i = (int)id;
                    int count = test.Where(e => e.Id.IntegerValueEx() == i).Count();
                    if (count > 0)
                    {
                        this.ElementInActiveView = true;
                        return;
                    }
                }
            }
        }

        internal void FilterSelected()
        {
            // Wraps each element of the current Revit selection in a new ZoomToModel and appends
            // it; SelectedElements is not cleared first.
            foreach (Element e in RvtSelection.GetElements(Doc))
            {
                ZoomToModel model = new ZoomToModel(e);
                SelectedElements.Add(model);
            }
        }
    }
}
