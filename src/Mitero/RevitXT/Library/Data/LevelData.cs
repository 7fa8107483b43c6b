/*
 * Wraps a level with a label made of its name and its elevation in brackets, such as "Level
 * 1[3.5]". The number follows the current culture's format.
 */
using System.Reflection;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Data
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class LevelData
    {
        #region Public Properties

        public string Description { get; set; }
        public Level Level { get; set; }

        #endregion

        public LevelData(Level level)
        {
            Level = level;
            Description = Level.Name + "[" + Level.Elevation.ToString() + "]";
        }
    }
}
