using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Linq;

namespace Mitero.LANROVIA.LinestyleCleanup
{
    [Transaction(TransactionMode.Manual)]
    public class LinestyleCleanup_Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var revitDoc = commandData.Application.ActiveUIDocument.Document;
            var linesCategoryId = Category.GetCategory(revitDoc, BuiltInCategory.OST_Lines).Id;

            new FilteredElementCollector(revitDoc).OfClass(typeof(GraphicsStyle))
                .Cast<GraphicsStyle>()
                .Where(gs => gs.GraphicsStyleCategory != null
                             && gs.GraphicsStyleCategory.Parent != null
                             && gs.GraphicsStyleCategory.Parent.Id == linesCategoryId);



            return Result.Succeeded;
        }
    }
}
