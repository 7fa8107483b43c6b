/*
 * Declares a model type with no members beyond those of BaseModel.
 */
using Autodesk.Revit.DB;
using Mitero.LANROVIA.RevitTools.Shared.Models;

namespace Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.Models
{
    public class ViewModel : BaseModel
    {
        public ViewModel()
        { }
    }
}
