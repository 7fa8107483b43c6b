/*
 * Describes one family file to import by its name, path and type, plus a combined label.
 */
using System.Reflection;
#nullable disable

namespace Mitero.RevitXT.Library.Data
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ImportFamilyData
    {
        #region Public Properties

        public string FamilyName { get; set; }

        public string FamilyPath { get; set; }

        public string FamilyType { get; set; }

        public string FamilyDescription { get; set; }

        #endregion
        // Constructor
        public ImportFamilyData(string famName, string famPath, string famType)
        {
            FamilyName = famName;
            FamilyType = famType;
            FamilyPath = famPath;
            // Computed once here, so "Chair" and "Type 1" give "Chair : Type 1". Later changes to
            // FamilyName or FamilyType do not update it.
            FamilyDescription = FamilyName + " : " + FamilyType;
        }
    }
}
