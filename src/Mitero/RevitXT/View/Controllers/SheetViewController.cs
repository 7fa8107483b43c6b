/*
 * Declares a sheet-view controller that only passes the Revit application to its RvtController
 * base and adds nothing else.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.View.Controllers
{
    class SheetViewController : RvtController
    {
        public SheetViewController(UIApplication uiapp) : base(uiapp)
        {
            
        }
        
    }


}
