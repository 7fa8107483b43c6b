/*
 * Shades the active view's elements by their distance from the view plane, or clears that shading.
 * Execute measures each element's bounding-box midpoint against the plane through the view origin,
 * normal to the view direction. It splits the span between the nearest and farthest elements into
 * NumberOfDivisions + 1 equal bands and gives each band one OverrideGraphicSettings. That override
 * can carry a color, 3D transparency and line weights taken from OverrideSettings. Settings are
 * stored in user settings as JSON, and Action chooses between applying and resetting.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

using Mitero.Library.Extensions;

using Newtonsoft.Json;

using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.View.Models;
using Mitero.RevitXT.Properties;
using Mitero.RevitXT.Library.Data;

namespace Mitero.RevitXT.View.Controllers
{
    using Math = System.Math;
    class ViewDepthGrayscaleController : RvtController
    {
        
        public UiOverrideSettingsModel OverrideSettings { get; set; }
        
        /// <summary>
        /// True when no stored settings could be read and a fresh UiOverrideSettingsModel is used
        /// instead.
        /// </summary>
        public bool DefaultSettings { get; set; }

        internal enum ViewDepthGrayscaleEnum
        {
            Override,
            Reset
        }

        public ViewDepthGrayscaleEnum Action { get; set; }

        internal ViewDepthGrayscaleController(UIApplication uiapp) : base(uiapp)
        {
            LoadSettings();
            this.Action = ViewDepthGrayscaleEnum.Override;
        }

        public override void LoadSettings()
        {
            string debug = Mitero.RevitXT.Properties.Settings.Default.ViewDepthOverrideSettings;
            // An empty string, or JSON that deserializes to null, falls back to default settings.
            if (debug.IsNotEmpty())
            {
                UiOverrideSettingsModel uoversettmodel = JsonConvert.DeserializeObject<UiOverrideSettingsModel>(debug);

                if (uoversettmodel != null)
                {
                    this.OverrideSettings = uoversettmodel;
                    this.DefaultSettings = false;
                    return;
                }
            }
            this.OverrideSettings = new UiOverrideSettingsModel();
            this.DefaultSettings = true;
        }

        public override void SaveSettings()
        {
            string debug = JsonConvert.SerializeObject(this.OverrideSettings);

            if (debug.IsNotEmpty())
            {
                Mitero.RevitXT.Properties.Settings.Default.ViewDepthOverrideSettings = debug;
                Mitero.RevitXT.Properties.Settings.Default.Save();
            }
        }

        public override void Execute()
        {
            XYZ origin = ActiveView.Origin;
            XYZ viewDir = ActiveView.ViewDirection;
            List<DepthOverrideModel> overrideModels = new List<DepthOverrideModel>();

            double min = double.MaxValue;
            double max = double.MinValue;

            List<Element> annos = new List<Element>();
            foreach (var e in ActiveView.Elements())
            {
                // Elements with no category are skipped. So are elements whose category hash code
                // equals the links category value.
                if (e.Category != null && e.Category.GetHashCode() != (int)BuiltInCategory.OST_RvtLinks)
                {
                    if (CategoryModel.GetAnnotationCategories().Contains(e.Category.Id.IntegerValueEx()))
                    {
                        // Annotation elements are dropped when IncludeAnnotations is off.
                        // Otherwise they are kept in annos and also measured like any other
                        // element.
                        if (!this.OverrideSettings.IncludeAnnotations)
                        {
                            continue;
                        }
                        annos.Add(e);
                    }

                    // Elements with no bounding box in this view get no depth and no band
                    // override.
                    BoundingBoxXYZ bbox = e.get_BoundingBox(ActiveView);
                    if (bbox != null)
                    {
                        try
                        {
                            XYZ midpt = bbox.GetMidPoint();
                            // Only midpoints that compute without throwing enter overrideModels
                            // and the min/max range.
                            double dist = Math.Abs(LengthToPlane(origin, viewDir, midpt));

                            overrideModels.Add(new DepthOverrideModel(e, dist));

                            if (dist < min)
                            {
                                min = dist;
                            }

                            if (dist > max)
                            {
                                max = dist;
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }

            // Example: NumberOfDivisions 4 gives nd 5, and with min 10 and max 60, band i covers
            // 10+10(i-1) to 10+10i. A distance on a boundary, such as 20, matches two bands, and
            // the later band wins. Multiplying by nd instead of dividing by max - min means that
            // when all distances are equal, every element matches every band and the last band's
            // override remains.
            int nd = this.OverrideSettings.NumberOfDivisions + 1;
            for (int i = 1; i <= nd; i++)
            {
                var filtered = overrideModels
                    .Where(o => (o.Distance - min) * nd >= (max - min) * (i - 1) && (o.Distance - min) * nd <= (max - min) * i).ToList();
                
                Color newColor;
                if (this.Action == ViewDepthGrayscaleEnum.Override)
                {
                    newColor = NewColor(this.OverrideSettings.Color, nd, i);
                }
                else
                {
                    // Reset uses the invalid color, which Revit treats as no color override.
                    newColor = Color.InvalidColorValue;
                }

                OverrideGraphicSettings newOverride = new OverrideGraphicSettings();
                if (ActiveView.ViewType == ViewType.ThreeD && this.OverrideSettings.Override3DTransparency)
                {
                    if (this.Action == ViewDepthGrayscaleEnum.Override)
                    {
                        if (this.OverrideSettings.Invert)
                        {
                            // With nd 5, the inverted setting gives transparencies 80, 60, 40, 20
                            // and 0 for bands 1 to 5. The normal setting gives 0, 20, 40, 60 and
                            // 80, so the nearest band is opaque unless inverted.
                            newOverride.SetSurfaceTransparency((100 - (100.0 / nd * i)).ToInt());
                        }
                        else
                        {
                            newOverride.SetSurfaceTransparency((100.0 / (double)nd * ((double)i - 1)).ToInt());
                        }

                        
                    }
                    else
                    {
                        newOverride.SetSurfaceTransparency(0);
                    }
                }

                // Reset always writes the invalid color to the line colors, and to the pattern
                // colors when that option is on. Override writes colors only when OverrideColor is
                // set.
                if(this.Action == ViewDepthGrayscaleEnum.Reset || 
                    (this.Action == ViewDepthGrayscaleEnum.Override && this.OverrideSettings.OverrideColor))
                {
                    newOverride.SetProjectionLineColor(newColor);
                    newOverride.SetCutLineColor(newColor);
                    if (this.OverrideSettings.OverrideHatchPattern)
                    {
                        newOverride.SetSurfaceForegroundPatternColor(newColor);
                        newOverride.SetCutForegroundPatternColor(newColor);
                    }
                }
                
                // Line weights are set only when overriding. Reset starts from a fresh settings
                // object, so earlier weight overrides are not carried over.
                if (this.Action == ViewDepthGrayscaleEnum.Override)
                {
                    if (this.OverrideSettings.ProjectionLineWeight)
                    {
                        newOverride.SetProjectionLineWeight(this.OverrideSettings.GetLineWeight(nd, i));
                    }

                    if (this.OverrideSettings.CutLineWeight)
                    {
                        newOverride.SetCutLineWeight(this.OverrideSettings.GetLineWeight(nd, i));
                    }
                }
                
                foreach (var p in filtered)
                {
                    ActiveView.SetElementOverrides(p.RvtElement.Id, newOverride);
                }

                // Annotations get band 1's override whatever their depth. They are also in
                // overrideModels, so a later band whose range holds their distance overwrites it.
                if (this.OverrideSettings.IncludeAnnotations && i == 1)
                {
                    foreach (var a in annos)
                    {
                        ActiveView.SetElementOverrides(a.Id, newOverride);
                    }
                }
                
            }
        }

        /// <summary>
        /// Returns the distance from pt to the plane through xo with normal n, computed as
        /// |ax+by+cz+d| / |n| where d = -n·xo; a zero normal gives 0. Example: origin (0,0,0),
        /// normal (0,0,2) and point (1,1,3) give |6|/2 = 3.
        /// </summary>
        private double LengthToPlane(XYZ xo, XYZ n, XYZ pt)
        {
            double a = n.X;
            double b = n.Y;
            double c = n.Z;
            double x0 = xo.X;
            double y0 = xo.Y;
            double z0 = xo.Z;
            double d = -a * x0 - b * y0 - c * z0;

            double number = Math.Abs(a * pt.X + b * pt.Y + c * pt.Z + d);
            double denom = Math.Sqrt(a * a + b * b + c * c);
            double dist = 0.0;
            if (denom > 0)
            {
                dist = number / denom;
            }
            return dist;
        }

        private Color NewColor(System.Drawing.Color baseColor, int n, int i)
        {
            byte red, green, blue;

            // (255 - channel) / n is integer division, so the step is already a whole number
            // before i multiplies it. Example with R 100 and n 5, giving a step of 31: inverted
            // band i gives 255 - 31i (224 down to 100), and normal band i gives 100 + 31(i-1) (100
            // up to 224).
            if (this.OverrideSettings.Invert)
            {
                red = Convert.ToByte(255 - Math.Floor(Convert.ToDouble((255 - baseColor.R) / n * i)).ToInt());
                green = Convert.ToByte(255 - Math.Floor(Convert.ToDouble((255 - baseColor.G) / n * i)).ToInt());
                blue = Convert.ToByte(255 - Math.Floor(Convert.ToDouble((255 - baseColor.B) / n * i)).ToInt());

                return new Color(red, green, blue);
            }
            else
            {
                red = Convert.ToByte(baseColor.R + Math.Floor(Convert.ToDouble((255 - baseColor.R) / n * (i - 1))).ToInt());
                green = Convert.ToByte(baseColor.G + Math.Floor(Convert.ToDouble((255 - baseColor.G) / n * (i - 1))).ToInt());
                blue = Convert.ToByte(baseColor.B + Math.Floor(Convert.ToDouble((255 - baseColor.B) / n * (i - 1))).ToInt());


                return new Color(red, green, blue);
            }
        }
    }


}
