/*
 * Wraps a sheet for the duplicate sheet dialog. The constructor reads the name and number from a
 * view, plus the assembly name for assembly sheets, and ToString builds the list text. The dialog
 * sets Selected from its check boxes.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Newtonsoft.Json;

namespace Mitero.RevitXT.View.Models
{
    public class SheetModel2
    {
        public ViewSheet RvtSheet { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string AssemblyName { get; set; }
        public bool IsInitialized { get; set; }
        public bool IsAssembly { get; set; }
        public bool Selected { get; set; }
        public SheetModel2(Autodesk.Revit.DB.View elem)
        {
            // A view that is not a ViewSheet leaves IsInitialized false and RvtSheet null.
            IsInitialized = false;
            ViewSheet viewSheet = elem as ViewSheet;
            if (viewSheet != null)
            {
                IsAssembly = viewSheet.IsAssemblyView;
                Name = viewSheet.GetViewName();
                Number = viewSheet.SheetNumber;
                if (IsAssembly)
                {
                    Element elm = elem.Document.GetById(viewSheet.AssociatedAssemblyInstanceId);
                    // AssemblyName stays null when the found element is not an AssemblyInstance.
                    if (elm is AssemblyInstance assInstance)
                    {
                        AssemblyName = assInstance.Name;
                    }
                }

                IsInitialized = true;
                RvtSheet = viewSheet;
            }
        }
        /// <summary>
        /// For sheet number "A101" named "Plan", this gives "A101 - Plan". On an assembly sheet of
        /// "W1", it gives "W1: A101 - Plan".
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;
            if (IsAssembly)
            {
                str = this.AssemblyName + ": ";
            }
            str += this.Number + " - " + this.Name;
            return str;
        }
    }
}
