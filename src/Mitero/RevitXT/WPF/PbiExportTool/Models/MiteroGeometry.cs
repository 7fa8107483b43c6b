/*
 * Data shapes for the export. MiteroGeometry holds the measured values of one exported shape, and
 * PbiTriangle groups three PbiPoints. PbiPoint keeps a Revit point together with a rounded text
 * key and with its coordinates converted by PbiExportModel.ApiToPbi. PbiAttribute turns a Revit
 * parameter into a name and its display text. MiteroGeometry, PbiTriangle and PbiPoint serialize
 * only members marked JsonProperty, so the Revit objects and the point hashes stay out of the
 * JSON.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.PbiExportTool.Models
{
    /// <summary>
    /// Under opt-in serialization, Triangles has no JsonProperty and so is not written. The
    /// parameterless constructor starts the three lists empty so they can be filled without null
    /// checks.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class MiteroGeometry
    {
        public MiteroGeometry()
        {

            Points = new List<PbiPoint>();
            Triangles = new List<PbiTriangle>();
            PointsArray = new List<double>();
        }
        public MiteroGeometry(BoundingBoxXYZ bb)
        {

        }

        // Mitero Object
        [JsonProperty]
        public string PbiType { get; set; }

        // Lines and Curves
        [JsonProperty]
        public List<PbiPoint> Points { get; set; }

        [JsonProperty]
        public List<double> PointsArray { get; set; }

        // Circle
        [JsonProperty]
        public double Diameter { get; set; }

        // Circle and Lines
        [JsonProperty]
        public double Length { get; set; }

        // CBox
        [JsonProperty]
        public double Rotation { get; set; }

        [JsonProperty]
        public double Width { get; set; }
        [JsonProperty]
        public double Height { get; set; }
        [JsonProperty]
        public double Elevation { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        // SolidSurface
        public List<PbiTriangle> Triangles { get; set; }


    }

    /// <summary>
    /// PbiAttribute has no JsonObject attribute, so Json.NET writes all its public properties,
    /// including the type and storage kind. The private RvtParam is not written.
    /// </summary>
    public class PbiAttribute
    {
        public PbiAttribute()
        {

        }

        /// <summary>
        /// Value is the parameter's display text where Revit gives one, with a raw fallback that
        /// depends on the storage type; Name is the definition name.
        /// </summary>
        public PbiAttribute(Parameter p,Autodesk.Revit.DB.Document doc, bool stripUnits)
        {
            RvtParam = p;

            this.Name = p.Definition.Name;

            
            switch (p.StorageType)
            {
                case StorageType.Integer:
                    p.AsInteger();
                    this.Value = p.AsValueString();
                    if (this.Value.IsEmpty())
                    {
                        this.Value = p.AsInteger().ToString();
                    }

                    break;
                case StorageType.String:
                    this.Value = p.AsString();
                    break;
                // An element id resolves to the referenced element's name when doc.GetById finds
                // it. Otherwise Value is the display text, and failing that, the raw id as text.
                case StorageType.ElementId:
                    var element = doc.GetById(p.AsElementId());
                    if (element != null)
                    {
                        this.Value = element.Name;
                    }
                    else
                    {
                        this.Value = p.AsValueString();
                        if (this.Value.IsEmpty())
                        {
                            this.Value = p.AsElementId().ToString();
                        }
                    }
                    break;
                case StorageType.Double:
                    this.Value = p.AsValueString();

                    if (this.Value.IsEmpty())
                    {
                        // The raw double is in Revit's internal units and is printed with the
                        // current culture, so the decimal separator may be a comma.
                        this.Value = p.AsDouble().ToString();
                    }

                    break;

                case StorageType.None:
                    this.Value = p.AsValueString();
                    break;
                default:
                    this.Value = p.AsValueString();
                    break;
            }

            // AttributeType and AttributeValueType are get-only and set only here, so they stay at
            // their defaults for an attribute made with the parameterless constructor.
            AttributeType = p.Definition.GetDataType();
            AttributeValueType = p.StorageType;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public ForgeTypeId AttributeType { get; }

        public StorageType AttributeValueType { get; }

        private Parameter RvtParam { get; set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class PbiTriangle
    {
        /// <summary>
        /// Each vertex uses the 2D PbiPoint constructor, so the triangle's Point strings carry only
        /// X and Y.
        /// </summary>
        public PbiTriangle(XYZ p1, XYZ p2, XYZ p3, ProjectUnitData pud)
        {
            RvtP1 = new PbiPoint(p1, pud);
            RvtP2 = new PbiPoint(p2, pud);
            RvtP3 = new PbiPoint(p3, pud);
        }

        [JsonProperty]
        public PbiPoint RvtP1 { get; set; }
        [JsonProperty]
        public PbiPoint RvtP2 { get; set; }
        [JsonProperty]
        public PbiPoint RvtP3 { get; set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class PbiPoint
    {

        // This one is for 2d
        public PbiPoint(XYZ pt, ProjectUnitData pud)
        {
            RvtPoint = pt;
            // Hash keys the point by its raw API coordinates rounded to 5 decimals in invariant
            // culture. For example, (1.234567, 2, 0) gives "1.23457/2/0", and points that round to
            // the same values share a key.
            Hash = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}/{1}/{2}",
                Math.Round(pt.X, 5), Math.Round(pt.Y, 5), Math.Round(pt.Z, 5));
            // Point holds only the converted X and Y while Hash still includes Z, so two points
            // that differ only in Z have different hashes but the same Point text.
            Point = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0};{1}",
                PbiExportModel.ApiToPbi(pt.X), PbiExportModel.ApiToPbi(pt.Y));

        }

        // This one is for 3d
        public PbiPoint(XYZ pt, ProjectUnitData pud, bool threed)
        {
            RvtPoint = pt;
            Hash = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}/{1}/{2}",
                Math.Round(pt.X, 5), Math.Round(pt.Y, 5), Math.Round(pt.Z, 5));
            // The 3D form adds the converted Z as a third field; the threed flag only selects this
            // overload.
            Point = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0};{1};{2}",
                PbiExportModel.ApiToPbi(pt.X), PbiExportModel.ApiToPbi(pt.Y), PbiExportModel.ApiToPbi(pt.Z));

        }


        //  Real world point
        public XYZ RvtPoint { get; set; }


        // str x;str y
        [JsonProperty]
        public string Point { get; set; }

        // x/y/z
        public string Hash { get; set; }


    }
}
