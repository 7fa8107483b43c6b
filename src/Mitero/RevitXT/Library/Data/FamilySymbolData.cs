/*
 * Holds a family type together with its family and type names, which Description combines for
 * display.
 */
using System;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library.Data
{
    public class FamilySymbolData
    {
        #region Public Properties

        public const string DESCRIPTION_PROPERTY = "Description";

        public FamilySymbol SymbolObj { get; set; }

        public string FamilyName { get; set; }
        public string SymbolName { get; set; }
        /// <summary>
        /// Rebuilt on each read from the stored names, so family Desk and type Large give "Desk:
        /// Large".
        /// </summary>
        public string Description
        {
            get
            {
                return String.Format("{0}: {1}", FamilyName, SymbolName);
            }
        }

        #endregion

        public FamilySymbolData(FamilySymbol fs)
        {
            SymbolObj = fs;
            FamilyName = fs.Family.Name;
            SymbolName = fs.Name;
        }
    }
}
