/*
 * Holds the quantities of one element for one material, or the solid geometry of one family
 * instance for shape comparison. The material constructor reads that material's area and volume,
 * runs them through F2M and rounds them to two decimals, and also reads the curve length;
 * QtoController then sums these per material. The geometry constructor gathers the instance's
 * solids in its own coordinates, GetFullMass unions them, and IsEqualTo compares two such models
 * by boolean differences.
 */
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;
using Material = Autodesk.Revit.DB.Material;
using Math = System.Math;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Mitero.RevitXT.WPF.QTO.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class QtoModel
    {

        public const string NAME_PROPERTY = "Name";
        public const string LENGTH_PROPERTY = "Length";
        public const string VOLUME_PROPERTY = "Volume";
        public const string AREA_PROPERTY = "Area";

        public Element RvtElement { get; set; }

        public FamilyInstance Instance { get; set; }
        public Transform InverseTransform { get; set; }
        public GeometryElement Geometry { get; set; }
        public List<Solid> Solids { get; set; }

        public Material RvtMaterial { get; set; }
        public ElementId MaterialId { get; set; }

        public string Name { get; set; }
        public double Length { get; set; }
        public double Volume { get; set; }
        public double Area { get; set; }



        /// <summary>
        /// Area gets F2M twice and Volume gets it three times before rounding to two decimals;
        /// without a material, MaterialId stays null and Area and Volume stay zero.
        /// </summary>
        public QtoModel(Element element, Material material)
        {
            RvtElement = element;
            if (material != null)
            {
                RvtMaterial = material;
                MaterialId = RvtMaterial.Id;
                Name = RvtMaterial.Name;

                // The false argument asks for the area of the material itself rather than of a
                // paint applied to it.
                double a = element.GetMaterialArea(MaterialId, false);

                Area = Math.Round(a
                    .F2M()
                    .F2M(), 2);

                double v = element.GetMaterialVolume(MaterialId);

                Volume = Math.Round(v
                    .F2M()
                    .F2M()
                    .F2M(), 2);
            }
            else
            {
                Name = RvtElement.GetElementDescription();
            }
            

            // Length is set with or without a material, so an element with two materials carries
            // its full length into both entries.
            var p = RvtElement.get_Parameter(BuiltInParameter.CURVE_ELEM_LENGTH);
            if (p != null)
            {
                string sl = p.ParseParameter(RvtElement.Document, true, true).GetRegionalNumber();
                Length = sl.ToDouble();
            }


        }


        public QtoModel(Element element, bool compare)
        {
            RvtElement = element;

            Options options = RvtElement.Document.GetUiApplication().Application.Create.NewGeometryOptions();
            options.IncludeNonVisibleObjects = false;
            options.DetailLevel = ViewDetailLevel.Fine;
            
            Instance = RvtElement as FamilyInstance;
            // For anything that is not a family instance the constructor stops here and Solids
            // stays null, so GetFullMass and IsEqualTo need family instances.
            if (Instance == null)
            {
                return;
            }
            
            // The inverse instance transform moves geometry back into the family's own
            // coordinates, so instances placed or rotated differently give coinciding solids.
            InverseTransform = Instance.GetTransform().Inverse;
            Geometry = Instance.get_Geometry(options);

            Solids = new List<Solid>();
            foreach (var go in Geometry.GetObjects())
            {
                GeometryInstance gi = go as GeometryInstance;
                if (gi != null)
                {
                    foreach (var go1 in gi.GetInstanceGeometry(InverseTransform))
                    {
                        Solid s = go1 as Solid;
                        if (s != null && s.Volume > 0)
                        {
                            Solids.Add(s);
                        }
                    }
                }
            }

            if (Solids.Count == 0) //get solids contained by intersecting face
            {
                using (MySubTransaction st = new MySubTransaction(RvtElement.Document))
                {
                    st.Start("get solid for elements cut by face");

                    // When nested instance geometry gave no solids, the element's own geometry is
                    // moved by the same transform; the sub-transaction is rolled back so the
                    // document is left as it was.
                    foreach (var go in Geometry.GetTransformed(InverseTransform).GetObjects())
                    {
                        Solid s = go as Solid;
                        if (s != null && s.Volume > 0)
                        {
                            Solids.Add(s);
                        }
                    }

                    st.RollBack();
                }
            }

        }



        public QtoModel()
        {
        }



        /// <summary>
        /// With qualifying solids A, B and C the result is (A ∪ B) ∪ C; solids not flagged as
        /// element geometry are ignored, and null is returned when none qualifies.
        /// </summary>
        public Solid GetFullMass()
        {
            Solid fm = null;
            foreach (Solid s in Solids)
            {
                if (s.IsElementGeometry)
                {
                    if (fm == null)
                    {
                        fm = s;
                    }
                    else
                    {
                        fm = BooleanOperationsUtils.ExecuteBooleanOperation(fm, s, BooleanOperationsType.Union);
                    }
                }
            }
            return fm;
        }



        /// <summary>
        /// A cube against an equal cube gives two empty differences and true; against a longer box,
        /// the box-minus-cube difference keeps volume and the result is false. A null mass or a
        /// volume EQ zero on either side also gives false.
        /// </summary>
        internal bool IsEqualTo(QtoModel m2)
        {
            Solid solid1 = GetFullMass();
            Solid solid2 = m2.GetFullMass();

            if (solid1 != null && solid2 != null)
            {
                if (solid1.Volume.EQ(0.0) == false && solid2.Volume.EQ(0.0) == false)
                {
                    Solid sol12 = BooleanOperationsUtils.ExecuteBooleanOperation(solid1, solid2, BooleanOperationsType.Difference);
                    Solid sol21 = BooleanOperationsUtils.ExecuteBooleanOperation(solid2, solid1, BooleanOperationsType.Difference);
                    if (sol12.Volume.EQ(0.0) && sol21.Volume.EQ(0.0))
                    {
                        return true;;
                    }
                }
            }
            return false;
        }


    }
}
