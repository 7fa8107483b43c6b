/*
 * Wraps a Revit element so that its datum bubbles can be shown or hidden in a view. The
 * constructor keeps the element cast both to Level and to DatumPlane, and it marks the model valid
 * only when the DatumPlane cast succeeds. ShowBubble picks the datum end from an index.
 * ShowBubbleAtPoint picks the end whose curve endpoint lies nearer a given point. It reads the
 * grid's model-extent curve or the level's view-specific curves to decide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Tools.Bubbles
{
    using View = Autodesk.Revit.DB.View;
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class BubblesModel
    {
        public Element RvtElement { get; set; }

        public Level RvtLevel { get; set; }

        public DatumPlane RvtDatum { get; set; }

        public const string NAME_PROPERTY = "Name";
        public const string LEVEL_PROPERTY = "Level";

        public string Name { get; set; }

        public string Level { get; set; }

        public bool IsValid { get; set; }


        /// <summary>
        /// A null element, or one that is not a DatumPlane, leaves IsValid false, so ShowBubble
        /// then does nothing.
        /// </summary>
        public BubblesModel(Element element)
        {
            if (element != null)
            {
                RvtElement = element;
                RvtLevel = RvtElement as Level;
                RvtDatum = RvtElement as DatumPlane;

                if (RvtDatum != null)
                {
                    IsValid = true;
                }
            }
        }

        public BubblesModel()
        {
        }

        public void ShowBubble(View view, int number, bool show)
        {
            if (IsValid)
            {
                if (show)
                {
                    // Only number 1 selects End1; any other value, such as 0 or 2, selects End0.
                    RvtDatum.ShowBubbleInView(number == 1 ? DatumEnds.End1 : DatumEnds.End0, view);
                }
                else
                {
                    RvtDatum.HideBubbleInView(number == 1 ? DatumEnds.End1 : DatumEnds.End0, view);

                }
            }
        }

        internal void ShowBubbleAtPoint(View activeView, XYZ pt, bool show)
        {
            // Defaults to false, so End1 is used when the element is neither a Grid nor a Level,
            // when a level has no curves, or when the curve lookup throws.
            bool start = false;

            try
            {
                if (RvtElement is Grid grid)
                {
                    Curve curve = grid.GetCurvesInView(DatumExtentType.Model, activeView).First();
                    // A point 2 units from the start and 8 from the end gives true, which selects
                    // End0.
                    start = pt.LengthTo(curve.GetStartPoint()) < pt.LengthTo(curve.GetLastPoint());
                }

                if (RvtElement is Level level)
                {
                    // The first curve's start is compared with the last curve's end, so a level
                    // drawn as several curves is measured across its whole run.
                    List<Curve> curves = level.GetCurvesInView(DatumExtentType.ViewSpecific, activeView).ToList();
                    if (curves.Count > 0)
                    {
                        start = pt.LengthTo(curves.First().GetStartPoint()) <
                                pt.LengthTo(curves.Last().GetLastPoint());
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            if (show)
            {
                RvtDatum.ShowBubbleInView(start ? DatumEnds.End0 : DatumEnds.End1, activeView);
            }
            else
            {
                RvtDatum.HideBubbleInView(start ? DatumEnds.End0 : DatumEnds.End1, activeView);
            }
        }
    }
}
