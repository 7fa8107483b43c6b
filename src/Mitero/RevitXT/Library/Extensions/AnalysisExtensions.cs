/*
 * Helpers that the 007 Analysis code calls: a level's elevation from the internal origin.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Extensions
{
    public static class AnalysisExtensions
    {
        /// <summary>The level's elevation relative to the internal origin (not to the project base point).</summary>
        public static double GetRelativeElevation(this Level level)
        {
            return level.ProjectElevation;
        }
    }
}
