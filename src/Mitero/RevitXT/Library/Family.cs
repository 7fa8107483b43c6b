/*
 * Gives the add-in name-based lookups and naming rules for families, types and elements in a Revit
 * document. Lookups scan the document's families or a family's symbols and return the first match,
 * or null. The naming methods run a chain of type checks in a fixed order. A later matching check
 * overwrites an earlier result, and the category name, type name or element name fill in only when
 * nothing else did. Room and space lookups work through the instance's phase of creation, and the
 * load-options class answers Revit's prompts during a family load with preset overwrite flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using Mitero.Library;
using Mitero.RevitXT.Library.Extensions;

using Mitero.Library.Extensions;

namespace Mitero.RevitXT.Library
{
    using View = Autodesk.Revit.DB.View;
    public static class Family
    {
        /// <summary>
        /// Scans every Family element in the document and returns the first whose name equals
        /// familyName ignoring case, or null when none does; both names are lowered with the
        /// current culture on each comparison.
        /// </summary>
        public static Autodesk.Revit.DB.Family GetFamily(Document _document, string familyName)
        {
            FilteredElementCollector collector = new FilteredElementCollector(_document);
            FilteredElementIterator iterator = collector.OfClass(typeof(Autodesk.Revit.DB.Family)).GetElementIterator();
            while (iterator.MoveNext())
            {
                Autodesk.Revit.DB.Family fam = iterator.Current as Autodesk.Revit.DB.Family;
                if (fam.Name.ToLower() == familyName.ToLower())
                {
                    return fam;
                }
            }
            return null;
        }

        /// <summary>
        /// Wraps GetFamily so callers can test and fetch in one call; fam is null whenever the
        /// result is false.
        /// </summary>
        public static bool FamilyExists(Document _document, string familyName, out Autodesk.Revit.DB.Family fam)
        {
            Autodesk.Revit.DB.Family famNet = GetFamily(_document, familyName);
            fam = famNet;
            return (famNet != null);
        }

        /// <summary>
        /// Returns the first symbol of fam whose name passes IsEqualTo against familyType, or null
        /// when no symbol matches.
        /// </summary>
        public static FamilySymbol GetFamilySymbol(Autodesk.Revit.DB.Family fam, string familyName, string familyType)
        {
            foreach (FamilySymbol elem in fam.GetFamilySymbols())
            {
                Autodesk.Revit.DB.Element e = (Autodesk.Revit.DB.Element)elem;
                if (e != null && e.Name.IsEqualTo(familyType))
                {
                    return elem;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a four-point outline of the door in plan: half the type's width along the door's
        /// rotation on each side of its location point, and half the host wall's width across it.
        /// Throws ArgumentException when the type has no door width parameter.
        /// </summary>
        public static Polygon get_PolygonFromDoor(this FamilyInstance door)
        {
            Autodesk.Revit.DB.Parameter width = door.Symbol.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.DOOR_WIDTH);
            if (width == null)
            {
                throw new ArgumentException("Family instance must be door.");
            }
            List<Vertex> listOfVertices = new List<Vertex>();


            // The insertion point and its rotation drive all four corners; Z is dropped, so the
            // outline lies flat at 0.
            LocationPoint loc = door.Location as Autodesk.Revit.DB.LocationPoint;
            double dWidth = 0;
            // Only a wall host gives a thickness; for any other host it stays 0 and the four
            // corners collapse onto the door's centre line.
            if (door.Host is Wall)
                dWidth = (door.Host as Wall).Width;
            // Enlarges the thickness by one part in 100,000, e.g. 0.5 ft becomes 0.500005 ft, so
            // the outline reaches marginally beyond both wall faces.
            dWidth *= 1.00001;
            double length = width.AsDouble() / 2.0;
            double thickness = dWidth / 2;
            CurveArrArray curves = new CurveArrArray();

            XYZ topRightPoint, topLeftPoint, bottomRightPoint, bottomLeftPoint;


            double rotation = loc.Rotation;
            // Angle of the across-wall direction measured from the Y axis, so Cos(newRotation)
            // equals Sin(rotation) and Sin(newRotation) equals Cos(rotation).
            double newRotation = (System.Math.PI / 2) - rotation;
            // Worked example: point (10, 5), rotation 0, door width 3 and wall width 0.5 give
            // half-length 1.5 and half-thickness about 0.25, so the corners come out as (8.5,
            // 4.75), (8.5, 5.25), (11.5, 5.25) and (11.5, 4.75).
            double xOffSet = loc.Point.X - length * System.Math.Cos(rotation) + thickness * System.Math.Cos(newRotation);
            double yOffSet = loc.Point.Y - length * System.Math.Sin(rotation) - thickness * System.Math.Sin(newRotation);
            topRightPoint = new XYZ(xOffSet, yOffSet, 0);

            xOffSet = loc.Point.X - length * System.Math.Cos(rotation) - thickness * System.Math.Cos(newRotation);
            yOffSet = loc.Point.Y - length * System.Math.Sin(rotation) + thickness * System.Math.Sin(newRotation);
            topLeftPoint = new XYZ(xOffSet, yOffSet, 0);

            xOffSet = loc.Point.X + length * System.Math.Cos(rotation) - thickness * System.Math.Cos(newRotation);
            yOffSet = loc.Point.Y + length * System.Math.Sin(rotation) + thickness * System.Math.Sin(newRotation);
            bottomRightPoint = new XYZ(xOffSet, yOffSet, 0);

            xOffSet = loc.Point.X + length * System.Math.Cos(rotation) + thickness * System.Math.Cos(newRotation);
            yOffSet = loc.Point.Y + length * System.Math.Sin(rotation) - thickness * System.Math.Sin(newRotation);
            bottomLeftPoint = new XYZ(xOffSet, yOffSet, 0);

            // Vertices are added in the order computed, which walks the rectangle edge by edge, so
            // the contour does not cross itself.
            listOfVertices.Add(new Vertex(topRightPoint.X, topRightPoint.Y));
            listOfVertices.Add(new Vertex(topLeftPoint.X, topLeftPoint.Y));
            listOfVertices.Add(new Vertex(bottomRightPoint.X, bottomRightPoint.Y));
            listOfVertices.Add(new Vertex(bottomLeftPoint.X, bottomLeftPoint.Y));

            // NofVertices is taken from the same list as the array, so the count and the array
            // always agree.
            VertexList vList = new VertexList();
            vList.NofVertices = listOfVertices.Count;
            vList.Vertex = listOfVertices.ToArray();

            Polygon _polygon = new Polygon();
            _polygon.AddContour(vList, false);
            return _polygon;
        }

        /// <summary>
        /// Returns false for the named detail-component family and for any family whose category
        /// matches one of the listed ones, and true otherwise. Each test goes through
        /// FamilyCategoryEquals, which compares the category id's value with the number
        /// GetHashCodeEx gives for the category.
        /// </summary>
        public static bool IsExportable(Autodesk.Revit.DB.Family f)
        {
            // Ignore BS Universal Beam
            if (f.FamilyCategoryEquals(Autodesk.Revit.DB.BuiltInCategory.OST_DetailComponents.GetHashCodeEx()) && f.Name == @"BS Universal Beam")
                return false;
            // Two entries are cast from plain numbers instead of named members; they are compared
            // the same way as the rest.
            if (f.FamilyCategoryEquals(Autodesk.Revit.DB.BuiltInCategory.OST_Ceilings.GetHashCodeEx()) ||
                f.FamilyCategoryEquals(((Autodesk.Revit.DB.BuiltInCategory)(-2000090)).GetHashCodeEx()) ||
                f.FamilyCategoryEquals(Autodesk.Revit.DB.BuiltInCategory.OST_CurtainWallMullions.GetHashCodeEx()) ||
                f.FamilyCategoryEquals(Autodesk.Revit.DB.BuiltInCategory.OST_Floors.GetHashCodeEx()) ||
                f.FamilyCategoryEquals(((Autodesk.Revit.DB.BuiltInCategory)(-2000081)).GetHashCodeEx()) ||
                f.FamilyCategoryEquals(Autodesk.Revit.DB.BuiltInCategory.OST_Ramps.GetHashCodeEx()) ||
                f.FamilyCategoryEquals(Autodesk.Revit.DB.BuiltInCategory.OST_Roofs.GetHashCodeEx()) ||
                f.FamilyCategoryEquals(Autodesk.Revit.DB.BuiltInCategory.OST_Stairs.GetHashCodeEx()) ||
                f.FamilyCategoryEquals(Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFramingSystem.GetHashCodeEx()) ||
                f.FamilyCategoryEquals(Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFoundation.GetHashCodeEx()) ||
                f.FamilyCategoryEquals(Autodesk.Revit.DB.BuiltInCategory.OST_Walls.GetHashCodeEx())
                )
                return false;
            return true;
        }

        /// <summary>
        /// Compares the family category's id value, as IntegerValueEx returns it, with categoryInt.
        /// </summary>
        private static bool FamilyCategoryEquals(this Autodesk.Revit.DB.Family f, long categoryInt)
        {
            return f.FamilyCategory.Id.IntegerValueEx().Equals(categoryInt);
        }

        /// <summary>
        /// Starts from the element's own name and lets each matching type check replace it. A
        /// family instance or family symbol gives its family name, a wall its wall kind, a
        /// footprint roof a localized roof label, a sheet the type name of its first title block, a
        /// view a localized form of its view type, and a fabrication part its own family name.
        /// </summary>
        public static string GetFamilyName(Element instance)
        {
            string famName = string.Empty;
            if (instance.Name != null)
                famName = instance.Name;

            FamilyInstance fi = instance as FamilyInstance;
            if (fi != null)
                famName = fi.Symbol.Family.Name;
            FamilySymbol fs = instance as FamilySymbol;
            if (fs != null)
                famName = fs.Family.Name;

            Wall w = instance as Wall;
            if (w != null)
                famName = w.WallType.Kind.ToString();
            FootPrintRoof fpr = instance as FootPrintRoof;
            if (fpr != null)
            {
                if (fpr.CurtainGrids != null)
                    famName = Locale._T("Sloped Glazing Type");
                else
                    famName = Locale._T("Basic Roof Type");
            }
            bool titleBlockFound = false;
            Autodesk.Revit.DB.ViewSheet viewSheet = instance as Autodesk.Revit.DB.ViewSheet;
            if (viewSheet != null)
            {
                // Title blocks are looked up by the sheet's number, parsed from its SHEET_NUMBER
                // parameter; only the first one found is used.
                List<FamilyInstance> titleblocks = Views.GetTitleBlocks(viewSheet.Document, viewSheet,
                                                                        viewSheet.get_Parameter(Autodesk.Revit.DB.BuiltInParameter
                                                                            .SHEET_NUMBER)
                                                                            .ParseParameter(viewSheet.Document));
                if (titleblocks.Count > 0)
                {
                    famName = titleblocks[0].Symbol.Name;
                    titleBlockFound = true;
                }
            }

            View view = instance as View;
            // The view type's enum text goes through CamelCaseToString and TranslateEnums before
            // localization, so the label follows those extensions and not the raw enum name.
            if (view != null && !titleBlockFound)
                famName = Locale._T(view.ViewType.ToString().CamelCaseToString().TranslateEnums());

            FabricationPart fabPart = instance as FabricationPart;
            if (fabPart != null)
                famName = fabPart.GetFamilyName();

            // The category name is only a fallback: it replaces the result when that is null or
            // empty, never a name found above.
            if (instance.Category != null)
            {
                if (famName == null || (!(famName.Length > 0)))
                    famName = instance.Category.Name;
            }

            return famName;
        }


        /// <summary>
        /// Derives a display name for a type. A family symbol gives its family name, and types in
        /// the wall, roof, ceiling, structural foundation, rebar and load categories get a kind or
        /// a localized label, chosen by their class or by whether they have a compound structure.
        /// An empty result falls back to the category name, then the name of the element's own
        /// type, then the type's own name.
        /// </summary>
        public static string GetFamilyName(ElementType symbol)
        {
            string _name = string.Empty;
            // Used as the category value when the type has no category.
            Int64 _category = ElementId.InvalidElementId.GetHashCode();
            if (symbol.Category != null)
            {
                _category = symbol.Category.Id.IntegerValueEx();
            }

            FamilySymbol fs = symbol as FamilySymbol;
            if (fs != null)
            {
                _name = fs.Family.Name;
            }

            // Category checks run after the family-symbol step, so a matching branch replaces the
            // family name; e.g. a WallType yields its Kind, such as Basic or Curtain.
            if (_category == Autodesk.Revit.DB.BuiltInCategory.OST_Walls.GetHashCodeEx())
            {
                WallType w = symbol as WallType;
                if (w != null)
                    _name = w.Kind.ToString();
            }
            if (_category == Autodesk.Revit.DB.BuiltInCategory.OST_Roofs.GetHashCodeEx())
            {
                RoofType fpr = symbol as RoofType;
                if (fpr != null)
                {
                    // A roof type with a compound structure is labelled a basic roof, and one
                    // without is labelled sloped glazing.
                    if (fpr.GetCompoundStructure() != null)
                        _name = Locale._T("Basic Roof Type");
                    else
                        _name = Locale._T("Sloped Glazing Type");
                }
            }
            if (_category == Autodesk.Revit.DB.BuiltInCategory.OST_Ceilings.GetHashCodeEx())
            {
                HostObjAttributes w = symbol as HostObjAttributes;
                if (w != null)
                {
                    // For ceilings the test runs the other way: no compound structure gives the
                    // basic label, and a compound structure gives the compound one.
                    if (w.GetCompoundStructure() == null)
                        _name = Locale._T("Basic Ceiling Type");
                    else
                        _name = Locale._T("Compound Ceiling Type");
                }
            }
            if (_category == Autodesk.Revit.DB.BuiltInCategory.OST_StructuralFoundation.GetHashCodeEx())
            {
                FloorType w = symbol as FloorType;
                if (w != null)
                {
                    // Foundation types that are FloorType are told apart by compound structure:
                    // with one they are labelled slabs, without one wall foundations.
                    if (w.GetCompoundStructure() != null)
                        _name = Locale._T("Foundation Slab Type");
                    else
                        _name = Locale._T("Wall Foundation Type");
                }
            }

            // Within the rebar and load categories the label follows the concrete class of the
            // type; if none of the listed classes match, the result from earlier steps stays.
            if (_category == Autodesk.Revit.DB.BuiltInCategory.OST_Rebar.GetHashCodeEx())
            {
                if (symbol is Autodesk.Revit.DB.Structure.RebarBarType)
                    _name = Locale._T("Rebar Type Type");

                if (symbol is Autodesk.Revit.DB.Structure.RebarHookType)
                    _name = Locale._T("Rebar Hook Type");

                if (symbol is Autodesk.Revit.DB.Structure.RebarShape)
                    _name = Locale._T("Rebar Shape Type");
            }

            if (_category == Autodesk.Revit.DB.BuiltInCategory.OST_Loads.GetHashCodeEx())
            {
                if (symbol is Autodesk.Revit.DB.Structure.AreaLoadType)
                    _name = Locale._T("Area Loads Type");
                if (symbol is Autodesk.Revit.DB.Structure.LineLoadType)
                    _name = Locale._T("Line Loads Type");
                if (symbol is Autodesk.Revit.DB.Structure.PointLoadType)
                    _name = Locale._T("Point Loads Type");
            }

            if (symbol.Category != null)
            {
                if (_name == null || _name.Length == 0)
                    _name = symbol.Category.Name;
            }

            // Last resort
            if(_name.IsEmpty())
            {
                // Reached only when the category name gave nothing, e.g. for a type with no
                // category; the name of the element's own type is tried before the type's own
                // name.
                Autodesk.Revit.DB.ElementType _type = symbol.GetObjectType();
                if (_type != null && _type.Name.IsNotEmpty())
                    _name = _type.Name;
            }

            if (_name.IsEmpty() && symbol.Name.IsNotEmpty())
                _name = symbol.Name;

            return _name;
        }

        /// <summary>
        /// Returns the name of the room the instance is in for its phase of creation, trying Room,
        /// then FromRoom, then ToRoom, the latter two giving the rooms on either side of doors and
        /// windows. Non-family-instances, instances without a creation phase, and those whose
        /// demolished phase equals their created phase get defaultRoom. So does an instance with no
        /// room in any of the three lookups.
        /// </summary>
        public static string GetRoomName(Element element, string defaultRoom)
        {
            Document _document = element.Document;

            FamilyInstance familyInstance = element as FamilyInstance;
            if (familyInstance != null)
            {
                Phase _phasecreated = familyInstance.GetCreatedPhaseId(_document);
                Phase _phaseFinal = familyInstance.GetDemolishedPhaseId(_document);

                if (_phasecreated != null)
                {
                    if (_phaseFinal == null || (_phasecreated.Id != _phaseFinal.Id))
                    {
                        if (_phasecreated != null && familyInstance.get_Room(_phasecreated) != null)
                            return familyInstance.get_Room(_phasecreated).Name;
                        else if (_phasecreated != null && familyInstance.get_FromRoom(_phasecreated) != null)
                            return familyInstance.get_FromRoom(_phasecreated).Name;
                        else if (_phasecreated != null && familyInstance.get_ToRoom(_phasecreated) != null)
                            return familyInstance.get_ToRoom(_phasecreated).Name;
                    }
                }
            }
            return defaultRoom;
        }

        /// <summary>
        /// Follows the same phase rules as GetRoomName, but looks up only the MEP space for the
        /// creation phase and returns defaultRoom otherwise.
        /// </summary>
        public static string GetSpaceName(Element element, string defaultRoom)
        {
            Document _document = element.Document;

            FamilyInstance familyInstance = element as FamilyInstance;
            if (familyInstance != null)
            {
                Phase _phasecreated = familyInstance.GetCreatedPhaseId(_document);
                Phase _phaseFinal = familyInstance.GetDemolishedPhaseId(_document);

                if (_phasecreated != null)
                {
                    if (_phaseFinal == null || (_phasecreated.Id != _phaseFinal.Id))
                    {
                        if (_phasecreated != null && familyInstance.get_Space(_phasecreated) != null)
                            return familyInstance.get_Space(_phasecreated).Name;
                    }
                }
            }
            return defaultRoom;
        }


        /// <summary>
        /// Returns a type label. For a sheet this is the family name of its first title block, or
        /// an empty string when it has none. For any other view it is the name of its type element,
        /// or the view's own name without one. All other elements give their own name.
        /// </summary>
        public static string GetTypeName(Autodesk.Revit.DB.Element elem)
        {
            Autodesk.Revit.DB.ViewSheet viewSheet = elem as Autodesk.Revit.DB.ViewSheet;
            if (viewSheet != null)
            {
                // The sheet test comes first and returns, so sheets never reach the view branch
                // below, although a sheet is also a view.
                List<FamilyInstance> titleblocks = Views.GetTitleBlocks(viewSheet.Document, viewSheet, viewSheet.GetParameter(BuiltInParameter.SHEET_NUMBER));
                if (titleblocks.Count > 0)
                    return titleblocks[0].Symbol.Family.Name;
                else
                    return string.Empty;
            }
            if (elem is View)
            {
                Element type = elem.GetObjectType();
                if (type != null)
                    return type.Name;
                else
                    return elem.Name;
            }
            else
            {
                return elem.Name;
            }
        }
    }

    /// <summary>
    /// Passed to a family load to answer Revit's prompts when the family already exists in the
    /// document. Loading always continues, and the two flags set at construction decide whether
    /// existing parameter values are overwritten, for the family itself and for shared nested
    /// families.
    /// </summary>
    public class OverwriteParameterLoadOptions : IFamilyLoadOptions
    {
        private bool _overwriteParameters;
        private bool _overwriteParametersShared;

        public OverwriteParameterLoadOptions(bool overwriteParameters, bool overwriteParametersShared)
        {
            _overwriteParameters = overwriteParameters;
            _overwriteParametersShared = overwriteParametersShared;
        }
      
        /// <summary>
        /// Returning true lets the load go ahead whether or not the family is in use.
        /// </summary>
        bool IFamilyLoadOptions.OnFamilyFound(
          bool familyInUse,
          out bool overwriteParameterValues)
        {
            overwriteParameterValues = _overwriteParameters;
            return true;
        }

        bool IFamilyLoadOptions.OnSharedFamilyFound(
          Autodesk.Revit.DB.Family sharedFamily,
          bool familyInUse,
          out FamilySource source,
          out bool overwriteParameterValues)
        {
            // FamilySource.Family takes the shared family from the file being loaded, not the one
            // already in the document.
            source = FamilySource.Family;
            overwriteParameterValues = _overwriteParametersShared;
            return true;
        }
    }

    /// <summary>
    /// Immutable record of one family parameter: name, group, data type, instance-or-type flag and
    /// line. All values are fixed in the constructor and exposed read-only.
    /// </summary>
    class FamilyParam
    {
        string m_name;           
        ForgeTypeId m_group;     
        ForgeTypeId m_type;      
        bool m_isInstance;     
        int m_line;             

        public string Name
        {
            get { return m_name; }
        }
        public ForgeTypeId Group
        {
            get { return m_group; }
        }
        public ForgeTypeId Type
        {
            get { return m_type; }
        }
        public bool IsInstance
        {
            get { return m_isInstance; }
        }
        public int Line
        {
            get { return m_line; }
        }

        /// <summary>
        /// Kept private so every instance is created with all five values.
        /// </summary>
        private FamilyParam()
        {
        }

        public FamilyParam(string name, ForgeTypeId group, ForgeTypeId type, bool isInstance, int line)
        {
            m_name = name;
            m_group = group;
            m_type = type;
            m_isInstance = isInstance;
            m_line = line;
        }
    }
}
