/*
 * Builds a box-shaped DirectShape over each selected element and colors its faces with Analysis
 * Visualization Framework results in the active view. Execute calls CallAvf, which clears earlier
 * results inside a sub-transaction. For each element, CallAvf turns the bounding box into a
 * rectangular profile, extrudes it to the box's top, adds a DirectShape in the element's category
 * and hands the solid to PaintSolid. PaintSolid prepares the view's display style, spatial field
 * manager and result schema, keeping the schema index in schemaId for its update calls. Because a
 * SubTransaction is used, Execute needs an outer transaction already started.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

#nullable disable
namespace Mitero.RevitXT.Tools;
using View = Autodesk.Revit.DB.View;

internal class EmptyToolController : RvtController
{
  /// <summary>
  /// Index of the result schema used by the latest PaintSolid call; -1 until a schema is registered
  /// or read.
  /// </summary>
  private int schemaId = -1;

  public List<EmptyToolModel> ModelElements { get; set; }

  public List<EmptyToolModel> FilteredElements { get; set; }

  public List<EmptyToolModel> SelectedElements { get; set; }

  public string TreeViewDisplayMembers { get; set; }

  public string TreeViewGroupingMembers { get; set; }

  public UiEmptyToolModel UiModel { get; set; }

  public EmptyToolController(UIApplication uiapp)
    : base(uiapp)
  {
    // Only ModelElements is created here; FilteredElements and SelectedElements stay null until
    // assigned.
    this.ModelElements = new List<EmptyToolModel>();
    this.ReadData();
    this.LoadSettings();
  }

  public void PostData()
  {
  }

  public override void LoadSettings()
  {
  }

  public override void SaveSettings()
  {
  }

  public override void Execute() => this.CallAvf();

  private void CallAvf()
  {
    using (SubTransaction subTransaction = new SubTransaction(this.Doc))
    {
      subTransaction.Start();
      // Clearing first removes values painted by an earlier run. GetSpatialFieldManager returns
      // null for a view that has no manager, hence the null-conditional.
      SpatialFieldManager.GetSpatialFieldManager(this.Doc.ActiveView)?.Clear();
      foreach (Element element in this.RvtSelection.GetElements(this.Doc))
      {
        // Passing a null view asks for the model bounding box rather than a view-specific one.
        BoundingBoxXYZ boundingBoxXyz = element.get_BoundingBox((View) null);
        XYZ min = boundingBoxXyz.Min;
        // Point straight above Min at the box's top height, so xyz - min is a vertical vector
        // whose length is the box height. For Min (0,0,0) and Max (10,5,3), the profile is the 10
        // by 5 rectangle at z 0, with direction (0,0,3) and height 3. The result is a 10 by 5 by 3
        // solid.
        XYZ xyz = new XYZ(boundingBoxXyz.Min.X, boundingBoxXyz.Min.Y, boundingBoxXyz.Max.Z);
        List<GeometryObject> geometryObjectList = new List<GeometryObject>();
        List<XYZ> profile = this.Get2DProfile(boundingBoxXyz.Min, boundingBoxXyz.Max);
        Solid extrusion = this.CreateExtrusion(this.Doc, profile, xyz - min, min.LengthTo(xyz));
        // A failed extrusion skips the element, so no DirectShape is created for it.
        if (extrusion == null)
          continue;
        DirectShape directShape = DirectShape.CreateElement(this.Doc, element.Category.Id);
        geometryObjectList.Add(extrusion);
        directShape.SetShape(geometryObjectList);
        this.PaintSolid(this.Doc, extrusion, 20.0);
      }
      subTransaction.Commit();
    }
  }

  /// <summary>
  /// Corners of the box's footprint at Min.Z, ordered counter-clockwise as seen from above, so each
  /// pair of consecutive points forms one edge.
  /// </summary>
  private List<XYZ> Get2DProfile(XYZ min, XYZ max)
  {
    return new List<XYZ>()
    {
      new XYZ(min.X, min.Y, min.Z),
      new XYZ(max.X, min.Y, min.Z),
      new XYZ(max.X, max.Y, min.Z),
      new XYZ(min.X, max.Y, min.Z)
    };
  }

  /// <summary>
  /// Joins the points into one closed curve loop and extrudes it along axis by height. Any
  /// exception raised on the way is swallowed, and the caller gets null.
  /// </summary>
  private Solid CreateExtrusion(Document Doc, List<XYZ> pts, XYZ axis, double height)
  {
    try
    {
      List<Curve> curves = new List<Curve>();
      foreach (Line line in this.Create2DProfile(Doc, pts))
        curves.Add(line);
      List<CurveLoop> curveLoopList = new List<CurveLoop>()
      {
        CurveLoop.Create(curves)
      };
      return GeometryCreationUtilities.CreateExtrusionGeometry(curveLoopList, axis, height);
    }
    catch (Exception ex)
    {
    }
    return (Solid) null;
  }

  /// <summary>
  /// Connects each point to the next and wraps the last one back to the first. Four points
  /// therefore give edges 0-1, 1-2, 2-3 and 3-0, the contiguous closed order that CurveLoop.Create
  /// needs.
  /// </summary>
  private List<Line> Create2DProfile(Document doc, List<XYZ> points)
  {
    List<Line> line2DList = new List<Line>();
    for (int index = 0; index < points.Count; ++index)
      line2DList.Add(doc.CreateNewLineBound(points[index], points[index == points.Count - 1 ? 0 : index + 1]));
    return line2DList;
  }

  /// <summary>
  /// A view without an analysis display style gets one first. The method then finds or creates the
  /// spatial field manager and the result schema, and paints the largest upward-facing face of the
  /// solid plus every face of equal area.
  /// </summary>
  public void PaintSolid(Document doc, Solid s, double value)
  {
    View activeView = doc.ActiveView;
    if (activeView.AnalysisDisplayStyleId == ElementId.InvalidElementId)
      EmptyToolController.CreateAVFDisplayStyle(doc, activeView);
    SpatialFieldManager spatialFieldManager = SpatialFieldManager.GetSpatialFieldManager(activeView);
    if (spatialFieldManager == null)
      spatialFieldManager = SpatialFieldManager.CreateSpatialFieldManager(activeView, 1);
    IList<int> registeredResults = spatialFieldManager.GetRegisteredResults();
    // A new manager has no registered results, so the schema is registered only once. Later calls
    // reuse the first registered index.
    if (registeredResults.Count == 0)
    {
      this.schemaId = -1;
      AnalysisResultSchema analysisResultSchema = new AnalysisResultSchema("PaintedSolid", "Description");
      this.schemaId = spatialFieldManager.RegisterResult(analysisResultSchema);
    }
    else
    {
      this.schemaId = registeredResults[0];
      spatialFieldManager.GetResultSchema(this.schemaId);
    }
    FaceArray faces = s.Faces;
    Transform identity = Transform.Identity;
    Face face = (Face) null;
    double num1 = 0.0;
    // Keeps the largest face whose normal at UV (0,0) has a Z of 1 under the EQ comparison, that
    // is, a face pointing straight up.
    foreach (Face face1 in faces)
    {
      if (num1 < face1.Area && face1.ComputeNormal(new UV(0.0, 0.0)).Z.EQ(1.0))
      {
        num1 = face1.Area;
        face = face1;
      }
    }
    foreach (Face face2 in faces)
    {
      // Matching by area also picks faces other than the top. For the 10 by 5 by 3 box, the top
      // and bottom (50 each) qualify, while the sides (30 and 15) do not.
      if (face.Area.EQ(face2.Area))
      {
        int num2 = spatialFieldManager.AddSpatialFieldPrimitive(face2, identity);
        IList<UV> uvList = new List<UV>();
        List<double> doubleList = new List<double>();
        IList<ValueAtPoint> valueAtPointList = new List<ValueAtPoint>();
        BoundingBoxUV boundingBox = face2.GetBoundingBox();
        // Each painted face carries a single domain point at its UV minimum. The value there is
        // the given value times a random non-negative integer.
        uvList.Add(boundingBox.Min);
        Random random = new Random();
        doubleList.Add(value * (double) random.Next());
        valueAtPointList.Add(new ValueAtPoint(doubleList));
        FieldDomainPointsByUV pnts = new FieldDomainPointsByUV(uvList);
        FieldValues values = new FieldValues(valueAtPointList);
        spatialFieldManager.UpdateSpatialFieldPrimitive(num2, (FieldDomainPoints) pnts, values, this.schemaId);
      }
    }
    spatialFieldManager.UpdateGraphics(this.Doc);
  }

  /// <summary>
  /// Gives the view a colored-surface style with grid lines, contour lines and a legend that shows
  /// the data description. An existing style named exactly "Paint Solid" is reused before a new one
  /// is created.
  /// </summary>
  private static void CreateAVFDisplayStyle(Document doc, View view)
  {
    AnalysisDisplayColoredSurfaceSettings coloredSurfaceSettings = new AnalysisDisplayColoredSurfaceSettings();
    coloredSurfaceSettings.ShowGridLines = true;
    coloredSurfaceSettings.ShowContourLines = true;
    AnalysisDisplayColorSettings colorSettings = new AnalysisDisplayColorSettings();
    AnalysisDisplayLegendSettings legendSettings = new AnalysisDisplayLegendSettings();
    legendSettings.ShowLegend = true;
    legendSettings.ShowDataDescription = true;
    AnalysisDisplayStyle analysisDisplayStyle1 = (AnalysisDisplayStyle) null;
    IEnumerable<Element> list = new FilteredElementCollector(doc).OfClass(typeof (AnalysisDisplayStyle)).ToElements().Where(element => element.Name == "Paint Solid");
    if (list != null && list.Count<Element>() > 0)
    {
      analysisDisplayStyle1 = list.Cast<AnalysisDisplayStyle>().ElementAt<AnalysisDisplayStyle>(0);
    }
    else
    {
      analysisDisplayStyle1 = AnalysisDisplayStyle.CreateAnalysisDisplayStyle(doc, "Paint Solid", coloredSurfaceSettings, colorSettings, legendSettings);
    }
    view.AnalysisDisplayStyleId = analysisDisplayStyle1.Id;
  }

  private void CallRooms()
  {
  }

  private void CallSchedule()
  {
  }

  /// <summary>
  /// Has no body, though the constructor still calls it before LoadSettings.
  /// </summary>
  public override void ReadData()
  {
  }

  public override void SaveData()
  {
  }

  public override void FilterData(string filter)
  {
  }

  public override void CheckedToSelected(int i)
  {
  }
}
