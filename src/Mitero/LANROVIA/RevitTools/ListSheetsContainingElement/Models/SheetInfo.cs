/*
 * SheetModel adds no members to BaseModel; SheetsInProject holds a list of them, created empty,
 * with isEmpty left at its default false.
 */
using Autodesk.Revit.DB;
using Mitero.LANROVIA.RevitTools.Shared.Models;
using System.Collections.Generic;

namespace Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.Models
{
    public class SheetModel : BaseModel
    {
        public SheetModel()
        { }
    }

    public class SheetsInProject : BaseModel
    {
        public List<SheetModel> sheetModels { get; set; }
        public bool isEmpty { get; set; }

        public SheetsInProject()
        {
            sheetModels = new List<SheetModel>();
        }
    }
}
