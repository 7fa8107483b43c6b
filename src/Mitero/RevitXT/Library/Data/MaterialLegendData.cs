/*
 * Describes one material as a legend row: its name, description, runtime type name, which fill
 * patterns it has, and whether it goes into the legend. The two-argument constructor runs the
 * material constructor first and then recomputes UseInLegend with its include flag. The name-based
 * constructor builds a row with no Material, so the pattern fields and UseInLegend keep their
 * defaults.
 */
using System.Reflection;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Locale = Mitero.Library.Locale;

namespace Mitero.RevitXT.Library.Data
{
    /// <summary>
    /// used to populate the create material legend dialog
    /// </summary>
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class MaterialLegendData
    {
        // DATAGRID PROPERTIES
        public const string DESCRIPTION_PROPERTY = "DescriptionProperty";
        public string DescriptionProperty { get; set; }
        
        public const string MATERIAL_NAME_PROPERTY = "MaterialNameProperty";
        public string MaterialNameProperty { get; set; }

        /// <summary>
        /// Set only by the two-argument constructor, and still false while the material constructor
        /// runs.
        /// </summary>
        private bool _includeInLegend;

        // other useful properties associated with the row in the DataGrid
        public Autodesk.Revit.DB.Material Material { get; set; }
        
        public bool UseInLegend { get; set; }
        
        public string HatchType { get; set; }

        public const string MATERIAL_TYPE_PROPERTY = "MaterialTypeProperty";
        public string MaterialTypeProperty { get; set; }

        public ElementId ElemId { get; set; }

        // Constructor
        public MaterialLegendData(Autodesk.Revit.DB.Material material, bool includeInLegend)
            :this(material)
        {
            _includeInLegend = includeInLegend;

            // && binds tighter than ||, so a cut pattern alone is enough, while a surface pattern
            // counts only when includeInLegend is true. For example, no cut pattern, a surface
            // pattern and includeInLegend false give false.
            UseInLegend = Material.GetCutPattern() != null || _includeInLegend && Material.GetSurfacePattern() != null;
        }

        /// <summary>
        /// A row without a Material; HatchType, MaterialTypeProperty and UseInLegend stay at their
        /// defaults.
        /// </summary>
        public MaterialLegendData(string name, string desc, ElementId id)
        {
            this.Material = null;
            MaterialNameProperty = name;
            DescriptionProperty = desc;
            ElemId = id;
        }
        public MaterialLegendData(Autodesk.Revit.DB.Material material)
        {
            this.Material = material;
            ElemId = material.Id;
            MaterialNameProperty = material.Name;
            // GetType().Name gives the runtime class name of the material object.
            MaterialTypeProperty = material.GetType().Name;
            // _includeInLegend is still false at this point, so this reduces to whether a cut
            // pattern exists.
            UseInLegend = Material.GetCutPattern() != null || _includeInLegend && Material.GetSurfacePattern() != null;
            DescriptionProperty = this.Material.Name;

            // A non-empty Description parameter replaces the name as the description. A null or
            // empty one leaves the name in place.
            foreach (Parameter p in this.Material.GetVisibleParameters())
            {
                if ((p.Definition as InternalDefinition)?.BuiltInParameter == BuiltInParameter.ALL_MODEL_DESCRIPTION &&
                    p.AsString() != null &&
                    p.AsString().Length > 0)
                {
                    DescriptionProperty = p.AsString();
                }
            }

            // There are four outcomes, one translated label each, depending on which patterns
            // exist: both, cut only, surface only or none.
            if (
                this.Material.GetCutPattern() != null &&
                this.Material.GetSurfacePattern() != null
             )
            {
                HatchType = Locale._T("Cut & Surface Pattern");
            }
            else
            {
                if (this.Material.GetCutPattern() != null)
                {
                    HatchType = Locale._T("Cut Pattern");
                }
                else
                {
                    if (this.Material.GetSurfacePattern() != null)
                    {
                        HatchType = Locale._T("Surface Pattern");
                    }
                    else
                    {
                        HatchType = Locale._T("No Pattern");
                    }
                }
            }
        }
    }
}
