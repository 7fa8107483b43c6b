/*
 * Wraps an element only when it is in the Windows category and is a FamilyInstance. It exposes the
 * family and type names, a curtain-host check, the instance's symbol, and the built-in parameter
 * ids for window size, sill height and type name.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Library.Properties
{
    public class WindowInstance : IRevitObject
    {
        public string BLIST_PARAM;

        public bool IsInitialized { get; set; }

        public FamilyInstance Entity { get; set; }

        public string CategoryName => Entity.Category.Name;

        public string FamilyName => Entity.Symbol.Family.Name;

        public string FamilyType => Entity.GetObjectType().Name;

        /// <summary>
        /// FamilyAndType and Description build the same "Family: Type" text.
        /// </summary>
        public string FamilyAndType => FamilyName + ": " + FamilyType;

        public string Description => string.Format("{0}: {1}", FamilyName, FamilyType);

        /// <summary>
        /// False when the host is missing or is not a Wall, because a null result from the cast
        /// never equals Curtain.
        /// </summary>
        public bool IsPanel => (Entity.Host as Wall)?.WallType.Kind == WallKind.Curtain;

        public Autodesk.Revit.DB.FamilySymbol Symbol
        {
            get { return Entity.Symbol; }
            // Assigning a symbol changes the instance's type in the model, so it needs an open
            // Revit transaction.
            set { Entity.Symbol = value; }
        }

        public WindowInstance(Element e)
        {
            if (e != null && e.IsCategory(BuiltInCategory.OST_Windows))
            {
                Entity = e as FamilyInstance;
                IsInitialized = Entity != null;
            }
        }

        ~WindowInstance()
        {
            if (IsInitialized)
                Entity = null;
        }

        private void AddBlistData()
        {

        }
        public static readonly BuiltInParameter pWidth = BuiltInParameter.FAMILY_WIDTH_PARAM;//-1001301
        public static readonly BuiltInParameter pHeight = BuiltInParameter.FAMILY_HEIGHT_PARAM;//-1001300
        public static readonly BuiltInParameter pSillHeight = BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM;//-1001361
        public static readonly BuiltInParameter pDefaultSillHeight = BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM;//-1001361
        public static readonly BuiltInParameter pFamilyName = BuiltInParameter.SYMBOL_NAME_PARAM;//-1002002
    }
}
