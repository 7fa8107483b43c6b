/*
 * Holds one Revit line style together with its projection pattern, weight and colour, so styles
 * can be compared by how they look. One constructor takes every value directly. The other reads
 * the values from a GraphicsStyle and its category in a given document. Two instances are equal
 * when their names are equal.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.LANROVIA.RevitTools.Service.LinestyleCleanupDomain
{
    public class LineStyleData
    {
        public string LineStyleName { get; set; }
        public ElementId LinePatternId { get; set; }
        public Category LinestyleCategory { get; set; }
        public string LinePatternName { get; private set; }
        public List<LinePatternSegment> PatternSegments { get; private set; }
        public GraphicsStyle GraphicsStyle { get;  set; }
        public int? LineWeight { get; set; }
        public Color LineColor { get; set; }

        /// <summary>
        /// Stores each argument exactly as given, with no lookup in the document.
        /// </summary>
        public LineStyleData(string lineStyleName,
            ElementId linePatternId, 
            Category linestyleCategory,
            string linePatternName,
            List<LinePatternSegment> patternSegments, 
            GraphicsStyle graphicsStyle,
            int? lineWeight,
            Color lineColor)
        {
            this.LineStyleName = lineStyleName;
            this.LinePatternId = linePatternId;
            this.LinestyleCategory = linestyleCategory;
            this.LinePatternName = linePatternName;
            this.PatternSegments = patternSegments;
            this.GraphicsStyle = graphicsStyle;
            this.LineWeight = lineWeight;
            this.LineColor = lineColor;
        }
        /// <summary>
        /// Takes the projection pattern id, weight and colour from the style's category, then
        /// resolves the pattern id to get its name and segments.
        /// </summary>
        public LineStyleData(Document revitDoc, GraphicsStyle graphicsStyle)
        {
            GraphicsStyle = graphicsStyle;
            LineStyleName = graphicsStyle.Name;
            LinestyleCategory = graphicsStyle.GraphicsStyleCategory;
            LinePatternId = LinestyleCategory.GetLinePatternId(GraphicsStyleType.Projection);
            LineWeight = LinestyleCategory.GetLineWeight(GraphicsStyleType.Projection);
            LineColor = LinestyleCategory.LineColor;
            var linePattern = LinePatternElement.GetLinePattern(revitDoc, LinePatternId);
            // When no pattern element is found for the id, the style is recorded as "Solid" with
            // an empty segment list. This keeps LinePatternName and PatternSegments non-null for
            // the name comparison in the cleanup command.
            if (linePattern == null)
            {
                LinePatternName = "Solid";
                PatternSegments = new List<LinePatternSegment>();
            }
            else
            {
                LinePatternName = linePattern.Name;
                PatternSegments = linePattern.GetSegments().ToList();
            }
        }
        /// <summary>
        /// Equality looks only at the name. Two instances with the same name but different pattern,
        /// weight or colour are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is LineStyleData d)
                return string.Equals(LineStyleName, d.LineStyleName);

            // Any object that is not a LineStyleData falls back to object equality, which is
            // reference equality.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Hashes the name to match Equals, so hash sets and dictionary keys treat styles with
            // the same name as one entry.
            return LineStyleName.GetHashCode();
        }
    }
}
