/*
 * Writes start and end insertion coordinates into per-category parameters on the selected family
 * instances. Calculate first gathers the member ids of every group in the document, skips any
 * selected element found among them and sets InGroup, then derives a start and end point from each
 * remaining FamilyInstance's point or curve location. The points are converted to project or
 * shared coordinates, or left in internal coordinates, depending on the integer given to the
 * constructor. They are then written through CreateAndSet, which calls
 * Parameters.CreateInstanceParameter before setting each value. Writing parameters changes the
 * document, so the Revit API requires Calculate to run inside an open transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

using Mitero.Library;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Analysis
{
    class CategoryCoefficient
    {
        public string Name;
        public double Coefficient;
        public CategoryCoefficient(string _name, double _coeff)
        {
            Name = _name;
            Coefficient = _coeff;
        }
    }
    /// <summary>
    /// Holds the application, selection and coordinate choice fixed at construction; Calculate can
    /// run repeatedly and resets InGroup at the start of each run.
    /// </summary>
    public class ElementInsertionPoint
    {
        readonly private UIDocument _uidoc;
        readonly private UIApplication _application;
        /// <summary>
        /// Compared against the XyzExtensions.CoordinateSystemE values in Calculate; a value
        /// matching neither Project nor Shared leaves the points in internal coordinates.
        /// </summary>
        readonly private int _sharedCoordinates;
        readonly private List<Element> _selectedElements;
        /// <summary>
        /// True after Calculate when at least one selected element is a group member and was
        /// therefore left unchanged.
        /// </summary>
        public bool InGroup { get; set; }
        public ElementInsertionPoint(UIApplication app, int sharedCoordinates, List<Element> selectedElements)
        {
            _application = app;
            _uidoc = app.ActiveUIDocument;
            _sharedCoordinates = sharedCoordinates;
            _selectedElements = selectedElements;

        }
        /// <summary>
        /// With update true, only instances whose category's insertion X parameter already has a
        /// value are rewritten; with false, every eligible instance gets all six values written.
        /// </summary>
        public void Calculate(bool update)
        {
            Document doc = _application.ActiveUIDocument.Document;
            InGroup = false;

            // Member ids of all groups in the document, without duplicates, used to skip selected
            // elements that sit inside any group.
            List<ElementId> gm_members = new List<ElementId>();
            foreach (Group g in Library.Selection.GetByClass<Group>(doc))
            {
                foreach (ElementId eid in g.GetMemberIds())
                {
                    if (!(gm_members.Contains(eid)))
                    {
                        gm_members.Add(eid);
                    }
                }
            }

            foreach (Element el in _selectedElements)
            {
                // Group members are not edited; the flag lets the caller know that some of the
                // selection was skipped.
                if (gm_members.Contains(el.Id))
                {
                    InGroup = true;
                }
                else if (el.GetType() == typeof(FamilyInstance))
                {
                    // Reached only when the runtime type is exactly FamilyInstance, so classes
                    // derived from it are skipped.
                    FamilyInstance fi = el as FamilyInstance;
                    // fi_pt is null for instances located by a curve; those are read by the
                    // LocationCurve branch below.
                    LocationPoint fi_pt = el.Location as LocationPoint;

                    if (update == true)
                    {
                        //Only elements that already hold a value are recalculated
                        Parameter par = null;
                        // Any category other than the three named ones falls back to the
                        // foundation parameter, matching the write branch below, so the X value
                        // serves as the marker of an earlier calculation.
                        if (fi.Category.Id.IntegerValueEx() == ((int)BuiltInCategory.OST_StructuralColumns))
                        {
                            par = Parameters.get_Parameter(fi, Mitero_Parameters.Mitero_STRUCTURAL_COLUMN_INSERTION_X);
                        }
                        else if (fi.Category.Id.IntegerValueEx() == ((int)BuiltInCategory.OST_GenericModel))
                        {
                            par = Parameters.get_Parameter(fi, Mitero_Parameters.Mitero_GENERIC_MODEL_INSERTION_X);
                        }
                        else if (fi.Category.Id.IntegerValueEx() == ((int)BuiltInCategory.OST_Columns))
                        {
                            par = Parameters.get_Parameter(fi, Mitero_Parameters.Mitero_ARCHITECTURAL_COLUMN_INSERTION_X);
                        }
                        else
                        {
                            par = Parameters.get_Parameter(fi, Mitero_Parameters.Mitero_FOUNDATION_INSERTION_X);
                        }
                        // A missing parameter is treated the same as one without a value.
                        if (par == null || !par.ParamHasValue())
                        {
                            continue;
                        }
                    }

                    //Point based
                    double len = 0.0;
                    double sx = 0.0;
                    double sy = 0.0;
                    double sz = 0.0;
                    double ex = 0.0;
                    double ey = 0.0;
                    double ez = 0.0;
                    // For point-based instances, start and end share X and Y, and only Z differs.
                    if (fi_pt != null)
                    {
                        sx = fi_pt.Point.X;
                        sy = fi_pt.Point.Y;
                        ex = sx;
                        ey = sy;
                        //Columns require elevation data
                        if (fi.Category.Id.IntegerValueEx() == ((int)BuiltInCategory.OST_StructuralColumns) || fi.Category.Id.IntegerValueEx() == ((int)BuiltInCategory.OST_Columns))
                        {
                            // Z values come from level elevation plus offset. For example, a base
                            // level at 10.0 with offset 0.5 gives sz 10.5, and a top level at 20.0
                            // with offset -1.0 gives ez 19.0 and len 8.5, all in Revit internal
                            // units.
                            Level level_b = Library.Selection.GetById(doc, fi.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).AsElementId()) as Level;
                            // If the base level id resolves to no Level, sz stays 0.0; the same
                            // holds for ez and the top level below.
                            if (level_b != null)
                            {
                                sz = level_b.GetRelativeElevation() + fi.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM).AsDouble();
                            }
                            Level level_e = Library.Selection.GetById(doc, fi.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).AsElementId()) as Level;
                            if (level_e != null)
                            {
                                ez = level_e.GetRelativeElevation() + fi.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM).AsDouble();
                            }
                            len = ez - sz;
                        }
                        else //Other point based families
                        {
                            ez = fi_pt.Point.Z;
                            // A bounding box requested with a null view gives the model extents,
                            // so Min.Z and Max.Z become the bottom and top, replacing the location
                            // point Z.
                            BoundingBoxXYZ bb = fi.get_BoundingBox(null);
                            if (bb != null)
                            {
                                ez = bb.Max.Z;
                                sz = bb.Min.Z;
                            }
                            else
                            {
                                // Without a bounding box, the type's generic height measured down
                                // from the location point gives the bottom; with no such parameter
                                // len stays 0 and sz equals ez.
                                Parameter par = fi.Symbol.get_Parameter(BuiltInParameter.GENERIC_HEIGHT);
                                if (par != null)
                                    len = par.AsDouble();
                                sz = ez - len;
                            }
                        }
                    }

                    LocationCurve fi_ln = el.Location as LocationCurve;
                    if (fi_ln != null)
                    {
                        // The tessellated points run from the curve's start to its end, so the
                        // first and last entries are the endpoints, while len is the true curve
                        // length rather than the chord.
                        IList<XYZ> tess = fi_ln.Curve.Tessellate();
                        sx = tess[0].X;
                        sy = tess[0].Y;
                        sz = tess[0].Z;
                        ex = tess[tess.Count - 1].X;
                        ey = tess[tess.Count - 1].Y;
                        ez = tess[tess.Count - 1].Z;
                        len = fi_ln.Curve.Length;
                    }

                    // Instances with neither a point nor a curve location get no values written.
                    if (fi_pt != null || fi_ln != null)
                    {
                        XYZ start = new XYZ(sx, sy, sz);
                        XYZ end = new XYZ(ex, ey, ez);

                        // Both points are converted the same way so that start and end stay in one
                        // coordinate system.
                        switch (_sharedCoordinates)
                        {
                            case (((int)XyzExtensions.CoordinateSystemE.Project)):
                                start = start.ToProjectCoordinates(_uidoc);
                                end = end.ToProjectCoordinates(_uidoc);
                                break;
                            case (((int)XyzExtensions.CoordinateSystemE.Shared)):
                                start = start.ToSharedCoordinates(_uidoc);
                                end = end.ToSharedCoordinates(_uidoc);
                                break;
                        }

                        // The category chooses which six parameters receive the coordinates; any
                        // category not listed writes to the foundation set.
                        if (fi.Category.Id.IntegerValueEx() == ((int)BuiltInCategory.OST_StructuralColumns))
                        {
                            CreateAndSet(fi, Mitero_Parameters.Mitero_STRUCTURAL_COLUMN_INSERTION_X, start.X);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_STRUCTURAL_COLUMN_INSERTION_Y, start.Y);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_STRUCTURAL_COLUMN_INSERTION_Z, start.Z);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_STRUCTURAL_COLUMN_INSERTION_X_TOP, end.X);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_STRUCTURAL_COLUMN_INSERTION_Y_TOP, end.Y);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_STRUCTURAL_COLUMN_INSERTION_Z_TOP, end.Z);
                        }
                        else if (fi.Category.Id.IntegerValueEx() == ((int)BuiltInCategory.OST_GenericModel))
                        {
                            CreateAndSet(fi, Mitero_Parameters.Mitero_GENERIC_MODEL_INSERTION_X, start.X);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_GENERIC_MODEL_INSERTION_Y, start.Y);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_GENERIC_MODEL_INSERTION_Z, start.Z);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_GENERIC_MODEL_INSERTION_X_TOP, end.X);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_GENERIC_MODEL_INSERTION_Y_TOP, end.Y);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_GENERIC_MODEL_INSERTION_Z_TOP, end.Z);
                        }
                        else if (fi.Category.Id.IntegerValueEx() == ((int)BuiltInCategory.OST_Columns))
                        {
                            CreateAndSet(fi, Mitero_Parameters.Mitero_ARCHITECTURAL_COLUMN_INSERTION_X, start.X);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_ARCHITECTURAL_COLUMN_INSERTION_Y, start.Y);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_ARCHITECTURAL_COLUMN_INSERTION_Z, start.Z);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_ARCHITECTURAL_COLUMN_INSERTION_X_TOP, end.X);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_ARCHITECTURAL_COLUMN_INSERTION_Y_TOP, end.Y);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_ARCHITECTURAL_COLUMN_INSERTION_Z_TOP, end.Z);
                        }
                        else
                        {
                            CreateAndSet(fi, Mitero_Parameters.Mitero_FOUNDATION_INSERTION_X, start.X);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_FOUNDATION_INSERTION_Y, start.Y);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_FOUNDATION_INSERTION_Z, start.Z);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_FOUNDATION_INSERTION_X_TOP, end.X);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_FOUNDATION_INSERTION_Y_TOP, end.Y);
                            CreateAndSet(fi, Mitero_Parameters.Mitero_FOUNDATION_INSERTION_Z_TOP, end.Z);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Errors are logged and swallowed for each value, so one failed parameter does not stop
        /// the remaining writes or the loop over elements. It is called six times per element, so
        /// parameter creation is attempted six times per element.
        /// </summary>
        private void CreateAndSet(FamilyInstance fi, Mitero_Parameter param, double val)
        {
            try
            {
                Parameters.CreateInstanceParameter(_application, param, true);
                Parameters.set_Parameter(fi, param, val);
            }
            catch (Exception ex)
            {
                MiteroLog.LogError(ex.Message);
            }
        }
    }
}
