/*
 * An assembly of the model as the assembly view tools list it: the instance, its name and its
 * naming category; it deletes the assembly's existing views and sheets.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.View.Models
{
    internal class AssemblyModel
    {
        public AssemblyModel(Element element)
        {
            RvtElement = element;
            RvtAssembly = element as AssemblyInstance;
            AssemblyName = RvtAssembly != null ? RvtAssembly.AssemblyTypeName : element.Name;
            AssemblyCategory = string.Empty;
            if (RvtAssembly != null)
            {
                Category category = Category.GetCategory(element.Document, RvtAssembly.NamingCategoryId);
                if (category != null) AssemblyCategory = category.Name;
            }
        }

        public Element RvtElement { get; set; }

        public AssemblyInstance RvtAssembly { get; set; }

        public string AssemblyName { get; set; }

        public string AssemblyCategory { get; set; }

        /// <summary>
        /// Deletes the views and sheets made for this assembly before.
        /// </summary>
        public void DeleteExisting(Document doc)
        {
            List<ElementId> ids = new FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.View)).Cast<Autodesk.Revit.DB.View>()
                .Where(v => v.AssociatedAssemblyInstanceId == RvtElement.Id).Select(v => v.Id).ToList();
            if (ids.Count > 0) doc.Delete(ids);
        }

        public override string ToString()
        {
            return AssemblyName;
        }
    }
}
