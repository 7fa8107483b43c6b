/*
 * Places revision clouds around chosen Revit elements in the views they appear in on sheets. The
 * constructor loads every revision and the saved JSON settings. LoadModels then scans each
 * viewport of each sheet with a temporary 3D view and records a bounding box per element and view,
 * converted to sheet coordinates when clouds go on sheets. Execute groups those records by view or
 * viewport, merges and pads their boxes, and passes each group to CreateCloud, which turns the box
 * into a rectangle in the view plane and creates a cloud under the selected revision. LoadModels
 * and Execute create and delete elements, so both need an open transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.WPF.Properties;
using Mitero.RevitXTW.WPF.SelectedRevisionTool.Models;
using Settings = Mitero.RevitXT.WPF.Properties.Settings;

namespace Mitero.RevitXTW.WPF.SelectedRevisionTool.Controllers;

internal partial class SelectedRevisionController : RvtController
{
    /// <summary>
    /// ReadData must run before LoadSettings, because LoadSettings looks up the saved revision name
    /// in RevisionElements and falls back to its last entry.
    /// </summary>
    public SelectedRevisionController(Autodesk.Revit.UI.UIApplication uiapp) : base(uiapp)
    {
        ModelElements = new List<SelectedRevisionModel>();
        RevisionElements = new List<RevisionModel>();
        ReadData();
        LoadSettings();
        IsInitialized = true;
    }

    /// <summary>
    /// Replaced as a whole by LoadModels, with one entry for each pair of element and viewport that
    /// passes the view-type, bounding-box and sheet filters.
    /// </summary>
    public List<SelectedRevisionModel> ModelElements { get; set; }

    /// <summary>
    /// Filled by ReadData in SequenceNumber order, so LastOrDefault gives the revision with the
    /// highest sequence number.
    /// </summary>
    public List<RevisionModel> RevisionElements { get; set; }

    public RevisionModel SelectedRevision { get; set; }

    public UiSelectedRevisionModel UiModel { get; set; }

    /// <summary>
    /// Maps a model point into sheet coordinates. The inverse crop-box transform moves it into
    /// view-local coordinates, dividing by the view scale turns model length into paper length, and
    /// adding the viewport offset places it on the sheet.
    /// </summary>
    public XYZ ConvertToSheetSpace(XYZ pointOnModel, Viewport viewPort)
    {
        var view = (View)viewPort.Document.GetElement(viewPort.ViewId);

        var ViewTransform = view.CropBox.Transform;

        var bb = view.Outline;

        var viewScale = view.Scale;

        viewPort.GetBoxOutline();

        var center = (bb.Min + bb.Max) / 2;
        // The gap between the viewport's box centre on the sheet and the centre of the view
        // outline, flattened to the sheet plane.
        var viewportOffSet = viewPort.GetBoxCenter().Subtract(new XYZ(center.U, center.V, 0));

        var transform = ViewTransform.Inverse;

        // For example, with scale 50 a view-local point (5, 10, 0) becomes (0.1, 0.2, 0) before
        // the viewport offset is added.
        return (transform.OfPoint(pointOnModel) * (1.0 / viewScale)) + viewportOffSet;
    }

    /// <summary>
    /// Returns without creating anything when the rectangle is degenerate or no revision is
    /// selected. Otherwise it creates one cloud, copies the revision comment into it and selects
    /// it.
    /// </summary>
    public void CreateCloud(BoundingBoxXYZ bbx, View vw)
    {
        // Create a cloud
        var curves = GetElementBoundsOutline(bbx, vw);

        if (!curves.Any()) return;

        if (vw == null)
            vw = UiDoc.ActiveGraphicalView;

        var rev = SelectedRevision.RvtElement;
        if (rev == null) return;
        var cloud = RevisionCloud.Create(Doc, vw, rev.Id, curves);

        var pr = cloud.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
        // Windows line breaks are reduced to a single newline before the comment text is stored.
        pr.Set(SelectedRevision.RevisionComment.Replace("\r\n", "\n"));

        UiDoc.Selection.SetElementIds(new List<ElementId> { cloud.Id });
    }

    /// <summary>
    /// Links consecutive points and then closes the loop back to the first point, skipping any edge
    /// no longer than the short-curve tolerance. The sequence is enumerated many times and must
    /// hold at least one point, or Last() throws.
    /// </summary>
    public List<Curve> CreateCurves(IEnumerable<XYZ> pntlist)
    {
        var output = new List<Curve>();
        for (var i = 1; i < pntlist.Count(); i++)
        {
            // 获取相邻的两点
            var point1 = pntlist.ElementAt(i - 1);
            var point2 = pntlist.ElementAt(i);

            // 如果两点之间距离大于阈值，则画线
            if (point1.DistanceTo(point2) > UiApp.Application.ShortCurveTolerance)
            {
                var line = Line.CreateBound(point1, point2);
                output.Add(line);
            }
        }

        // 如果最后一点和第一点之间距离大于阈值，则画线
        if (pntlist.Last().DistanceTo(pntlist.First()) > UiApp.Application.ShortCurveTolerance)
        {
            var lastLine = Line.CreateBound(pntlist.Last(), pntlist.First());
            output.Add(lastLine);
        }

        return output;
    }

    public void LoadModels(List<Element> selectedElements)
    {
        ModelElements = GetModels(selectedElements);
    }


    /// <summary>
    /// Storing the revision name on UiModel lets SaveSettings reselect the same revision next time.
    /// </summary>
    public override void Execute()
    {
        UiModel.RevisionName = SelectedRevision.RvtElement.Name;

        // In sheet mode, elements under the same viewport share one cloud; otherwise elements in
        // the same view share one.
        foreach (var sheetgroup in ModelElements.GroupBy(x => UiModel.CloudOnSheet ? x.OwnedViewPort.Id : x.ModelView.Id).ToList())
        {
            var bbx = sheetgroup.Select(x => x.BoundBox).Merge();

            // Pads the merged box on every axis; for example, an Offset of 0.5 widens each side by
            // 1 in total.
            bbx.Min = bbx.Min - new XYZ(UiModel.Offset, UiModel.Offset, UiModel.Offset);
            bbx.Max = bbx.Max + new XYZ(UiModel.Offset, UiModel.Offset, UiModel.Offset);

            // In sheet mode ModelView holds the sheet, so the cloud is drawn on the sheet rather
            // than in the model view.
            CreateCloud(bbx, sheetgroup.First().ModelView);
        }
    }

    /// <summary>
    /// Converts both corners to sheet space and re-sorts them per axis, because the view transform
    /// can swap which corner is smaller. The box passed in is changed in place and returned; a null
    /// viewport leaves it unchanged.
    /// </summary>
    public BoundingBoxXYZ GetBoundingBoxOnSheet(BoundingBoxXYZ bbx, Viewport vp)
    {
        if (vp != null)
        {
            var vw = Doc.GetElement(vp.SheetId);

            var min = ConvertToSheetSpace(bbx.Min, vp);
            var max = ConvertToSheetSpace(bbx.Max, vp);

            // 获取min, max的xyz坐标中最小和最大的点

            var minX = Math.Min(min.X, max.X);
            var minY = Math.Min(min.Y, max.Y);
            var minZ = Math.Min(min.Z, max.Z);

            var maxX = Math.Max(min.X, max.X);
            var maxY = Math.Max(min.Y, max.Y);
            var maxZ = Math.Max(min.Z, max.Z);

            // 创建一个新的min和max点
            bbx.Min = new XYZ(minX, minY, minZ);
            bbx.Max = new XYZ(maxX, maxY, maxZ);

            min = bbx.Min;
            max = bbx.Max;
        }

        return bbx;
    }

    /// <summary>
    /// Builds one record for each viewport on the sheet whose view type is supported, passes the
    /// CloudView filter, shows the element and yields a bounding box for it.
    /// </summary>
    public List<SelectedRevisionModel> GetModels(Element e, ViewSheet viewSheet, View3D prespView)
    {
        var output = new List<SelectedRevisionModel>();

        foreach (var vp in viewSheet.GetAllViewports())
        {
            var nestedvp = ((ViewSheet)viewSheet).Document.GetElement(vp) as Viewport;
            var nestedView = Doc.GetElement(nestedvp.ViewId) as View;

            if (IsSupportedView(nestedView))
            {
                // Unless All is chosen, the view type's name must end with the name of the chosen
                // CloudView value.
                if (UiModel.CloudView != CloudViewTypes.All)
                    if (!nestedView.ViewType.ToString().EndsWith(UiModel.CloudView.ToString()))
                        continue;


                if (IsElementVisible(e, nestedView, prespView))
                {
                    var bb = e.get_BoundingBox(nestedView);
                    if (bb != null)
                    {
                        var model = new SelectedRevisionModel(e) { ModelView = nestedView, BoundBox = bb };

                        if (UiModel.CloudOnSheet)
                        {
                            // In sheet mode, an element whose box midpoint falls outside the
                            // viewport's box on the sheet is skipped.
                            if (!IsElementWithInViewPort(nestedvp, bb)) continue;
                            model.BoundBox = GetBoundingBoxOnSheet(bb, nestedvp);
                            model.OwnedViewPort = nestedvp;
                            model.ModelView = viewSheet;
                        }

                        output.Add(model);
                    }
                }
            }
        }

        return output;
    }


    /// <summary>
    /// Maps Min and Max through the transform without re-sorting, so a rotating or mirroring
    /// transform can leave Min above Max on an axis. A null box is replaced by a new default box.
    /// </summary>
    public BoundingBoxXYZ GetTransformed(BoundingBoxXYZ bbx, Transform trans)
    {
        var o = new BoundingBoxXYZ();
        var source = bbx ?? o;
        o.Min = trans.OfPoint(source.Min);
        o.Max = trans.OfPoint(source.Max);
        return o;
    }

    /// <summary>
    /// Any exception, such as unreadable JSON, resets UiModel to defaults. In every path an
    /// unmatched revision name falls back to the last revision, and SelectedRevision stays null
    /// only when the document has none.
    /// </summary>
    public override void LoadSettings()
    {
        try
        {
            var settingsvalue = Settings.Default.SelectedRevisionModel;
            UiModel = UiSelectedRevisionModel.LoadJson(settingsvalue);

            SelectedRevision = RevisionElements.FirstOrDefault(x => x.RvtElement.Name == UiModel.RevisionName);

            if (SelectedRevision == null)
            {
                var revs = new FilteredElementCollector(Doc, UiDoc.ActiveGraphicalView.Id)
                    .OfCategory(BuiltInCategory.OST_Revisions).OfClass(typeof(Revision)).Cast<Revision>().OrderBy(x => x.SequenceNumber).ToList();
                SelectedRevision = RevisionElements.LastOrDefault();
            }

            SelectedRevision = SelectedRevision ?? RevisionElements.LastOrDefault();
        }
        catch (Exception)
        {
            UiModel = new UiSelectedRevisionModel();
            SelectedRevision = SelectedRevision ?? RevisionElements.LastOrDefault();
        }
    }

    /// <summary>
    /// Collects every revision in the document, not only those shown in the active view.
    /// </summary>
    public override void ReadData()
    {
        foreach (var rev in new FilteredElementCollector(Doc).OfClass(typeof(Revision)).Cast<Revision>().OrderBy(x => x.SequenceNumber).ToList()) RevisionElements.Add(new RevisionModel(rev));
    }

    /// <summary>
    /// Writes UiModel as JSON into the same setting that LoadSettings reads.
    /// </summary>
    public override void SaveSettings()
    {
        var jsonvalue = UiModel.GetJson();
        Settings.Default.SelectedRevisionModel = jsonvalue;
        Settings.Default.Save();
    }

    private void ApplySectionBoxTo3DView(View3D view3d, BoundingBoxXYZ cropbox, View ownerView)
    {
        // View.ViewDirection points toward the viewer, so it is negated to give the forward
        // direction of the 3D orientation.
        var newOrientation = new ViewOrientation3D(ownerView.Origin, ownerView.UpDirection, ownerView.ViewDirection.Negate());

        using (var subtrans = new SubTransaction(Doc))
        {
            subtrans.Start();

            view3d.SetSectionBox(cropbox);
            view3d.SetOrientation(newOrientation);
            view3d.CropBoxActive = true;
            subtrans.Commit();
        }

        Doc.Regenerate();
    }

    /// <summary>
    /// Keeps the plan crop box's X and Y and spans Z from the bottom clip plane up to the cut
    /// plane.
    /// </summary>
    private BoundingBoxXYZ GetCropBoxFromPlan(ViewPlan view)
    {
        var viewRange = view.GetViewRange();

        var bottomElevation = GetElevation(viewRange, PlanViewPlane.BottomClipPlane);
        var topElevation = GetElevation(viewRange, PlanViewPlane.CutPlane);

        var tempCropBox = new BoundingBoxXYZ
        {
            Min = new XYZ(view.CropBox.Min.X, view.CropBox.Min.Y, bottomElevation),
            Max = new XYZ(view.CropBox.Max.X, view.CropBox.Max.Y, topElevation)
        };
        return tempCropBox;
    }

    /// <summary>
    /// Moves the two crop-box corners into model coordinates, sorts them per axis and sets an
    /// identity transform.
    /// </summary>
    private BoundingBoxXYZ GetCropBoxFromSection(View view)
    {
        var originalCropBox = view.CropBox;
        var transformedMin = originalCropBox.Transform.OfPoint(originalCropBox.Min);
        var transformedMax = originalCropBox.Transform.OfPoint(originalCropBox.Max);

        var tempCropBox = new BoundingBoxXYZ
        {
            Min = new XYZ(Math.Min(transformedMin.X, transformedMax.X), Math.Min(transformedMin.Y, transformedMax.Y), Math.Min(transformedMin.Z, transformedMax.Z)),
            Max = new XYZ(Math.Max(transformedMin.X, transformedMax.X), Math.Max(transformedMin.Y, transformedMax.Y), Math.Max(transformedMin.Z, transformedMax.Z)),
            Transform = Transform.Identity
        };
        return tempCropBox;
    }

    /// <summary>
    /// Moves all eight box corners into view-local coordinates, drops their depth and takes the X
    /// and Y extremes as a rectangle. The four edges are then mapped back to model coordinates on
    /// the view plane.
    /// </summary>
    private List<Curve> GetElementBoundsOutline(BoundingBoxXYZ bb, View view)
    {
        if (bb == null)
            return null;

        var modelToView = view.CropBox.Transform.Inverse;
        var min = bb.Min;
        var max = bb.Max;

        // For example, corners spanning x from 1 to 3 and y from 2 to 5 in view coordinates give a
        // 2 by 3 rectangle.
        var vertices = new List<XYZ> { new XYZ(min.X, min.Y, min.Z), new XYZ(max.X, min.Y, min.Z), new XYZ(min.X, max.Y, min.Z), new XYZ(max.X, max.Y, min.Z), new XYZ(min.X, min.Y, max.Z), new XYZ(max.X, min.Y, max.Z), new XYZ(min.X, max.Y, max.Z), new XYZ(max.X, max.Y, max.Z) }
            .Select(c => modelToView.OfPoint(c)).ToList();

        var vertices2 = vertices.Select(p => new XYZ(p.X, p.Y, 0)).ToList();

        var l = vertices2.Min(p => p.X);
        var r = vertices2.Max(p => p.X);
        var b = vertices2.Min(p => p.Y);
        var t = vertices2.Max(p => p.Y);

        var leftBottom = new XYZ(l, b, 0);
        var rightBottom = new XYZ(r, b, 0);
        var rightTop = new XYZ(r, t, 0);
        var leftTop = new XYZ(l, t, 0);

        // A side at or below the short-curve tolerance would make Line.CreateBound fail, so an
        // empty list is returned instead.
        if (leftBottom.DistanceTo(leftTop) <= UiApp.Application.ShortCurveTolerance ||
            leftTop.DistanceTo(rightTop) <= UiApp.Application.ShortCurveTolerance ||
            rightTop.DistanceTo(rightBottom) <= UiApp.Application.ShortCurveTolerance ||
            rightBottom.DistanceTo(leftBottom) <= UiApp.Application.ShortCurveTolerance)
            return new List<Curve>();

        var curves = new List<Curve> { Line.CreateBound(leftBottom, leftTop), Line.CreateBound(leftTop, rightTop), Line.CreateBound(rightTop, rightBottom), Line.CreateBound(rightBottom, leftBottom) };
        var invTransform = modelToView.Inverse;
        for (var i = 0; i < curves.Count; i++) curves[i] = Line.CreateBound(invTransform.OfPoint(curves[i].GetEndPoint(0)), invTransform.OfPoint(curves[i].GetEndPoint(1)));
        return curves;
    }

    /// <summary>
    /// Returns the level's project elevation plus the plane's offset, or 0 when no level is set.
    /// For example, a level at 10 with offset 4 gives 14.
    /// </summary>
    private double GetElevation(PlanViewRange vr, PlanViewPlane plane)
    {
        var levelId = vr.GetLevelId(plane);
        if (levelId == ElementId.InvalidElementId)
            return 0;

        var level = Doc.GetElement(levelId) as Level;
        return level == null ? 0 : level.ProjectElevation + vr.GetOffset(plane);
    }

    /// <summary>
    /// Tests every element against every sheet and needs an open transaction for the temporary view
    /// it creates and deletes.
    /// </summary>
    private List<SelectedRevisionModel> GetModels(IEnumerable<Element> eles)
    {
        var viewsheets = new FilteredElementCollector(Doc).OfClass(typeof(ViewSheet)).Cast<ViewSheet>();

        var output = new List<SelectedRevisionModel>();

        var subtrans = new SubTransaction(Doc);
        subtrans.Start();
        // The temporary isometric view is passed to the visibility check and deleted once all
        // sheets are scanned.
        var view3d = View3D.CreateIsometric(Doc, Doc.FindViewTypes(ViewType.ThreeD).First().Id);
        subtrans.Commit();

        Doc.Regenerate();

        foreach (var vs in viewsheets)
            foreach (var ele in eles)
            {
                var models = GetModels(ele, vs, view3d);
                if (models.Any())
                    output.AddRange(models);
            }

        Doc.Delete(view3d.Id);

        return output;
    }

    /// <summary>
    /// Uses only the midpoint of the box, and the test is strict, so a midpoint lying exactly on
    /// the viewport edge counts as outside.
    /// </summary>
    private bool IsElementWithInViewPort(Viewport viewPort, BoundingBoxXYZ bbx)
    {
        var modelMidpoint = bbx.GetMidPoint();

        var outline = viewPort.GetBoxOutline();


        var LeftBottom = outline.MinimumPoint;
        var RightTop = outline.MaximumPoint;


        var view = Doc.GetElement(viewPort.ViewId);


        // 将 modelMidpoint 转换为 sheet 坐标系
        var newPoint = ConvertToSheetSpace(modelMidpoint, viewPort);


        // 检查 newPoint 是否在由 LeftBottom 和 RightTop 定义的范围内
        if (LeftBottom.X < newPoint.X && LeftBottom.Y < newPoint.Y &&
            RightTop.X > newPoint.X && RightTop.Y > newPoint.Y)
            return true;

        return false;
    }

    private bool IsPlanView(View view)
    {
        return view.ViewType == ViewType.FloorPlan ||
               view.ViewType == ViewType.CeilingPlan ||
               view.ViewType == ViewType.EngineeringPlan;
    }

    /// <summary>
    /// Accepts seven view types, namely area, structural, ceiling and floor plans, detail views,
    /// elevations and sections. Every other view type, 3D views included, is skipped.
    /// </summary>
    private bool IsSupportedView(View ownerView)
    {
        return ownerView.ViewType == ViewType.AreaPlan || ownerView.ViewType == ViewType.EngineeringPlan || ownerView.ViewType == ViewType.CeilingPlan ||
               ownerView.ViewType == ViewType.Detail || ownerView.ViewType == ViewType.FloorPlan || ownerView.ViewType == ViewType.Elevation ||
               ownerView.ViewType == ViewType.Section;
    }
}
