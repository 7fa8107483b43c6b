/*
 * Turns the selected elements into assemblies, one for each element (with its hosted elements
 * when AddHostedElements is set), named after the element's category and placed at its
 * transform. Elements that can't be made into an assembly are logged.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.View.Models;

namespace Mitero.RevitXT.View.Controllers
{
    internal class AssemblyCreateController : RvtController
    {
        public AssemblyCreateController(UIApplication uiapp) : base(uiapp)
        {
            // The list must exist before ReadData adds to it. Candidates are fixed from the
            // selection at construction time.
            ModelElements = new List<AssemblyCreateModel>();
            ReadData();
        }

        public List<AssemblyCreateModel> ModelElements { get; set; }

        public bool AddHostedElements { get; set; }

        public override void ReadData()
        {
            foreach (Element o in RvtSelection.GetElements(Doc))
            {
                // An element without a category is logged and skipped, because CreateAssembly
                // names the assembly by its category.
                if (o.Category == null)
                {
                    Logs.Add(new LogModel(string.Format(Locale._T("Can not read category: {0}"), o.Id.ToString()), LogLevel.Information) { FailingElementId = o.Id });
                    continue;
                }
                AssemblyCreateModel md = new AssemblyCreateModel(UiApp, o);
                // A non-empty AssemblyName means the element is already in an assembly. It is
                // logged with its Id so it can be found.
                if (md.AssemblyName.Length > 0)
                {
                    Logs.Add(new LogModel(string.Format(Locale._T("Element already part of assembly: {0}"), md.AssemblyName), LogLevel.Information) { FailingElementId = o.Id });
                    continue;
                }
                // Elements flagged SkipInstance, and elements with no transform, are dropped
                // without a log entry.
                if (md.SkipInstance) continue;
                if (md.ElemTransform != null) ModelElements.Add(md);
            }
        }

        public AssemblyInstance CreateAssembly(AssemblyCreateModel model)
        {
            // AddHostedElements is read when this method is called, so set it first to include
            // hosted elements.
            ICollection<ElementId> ids = model.GetIdCollection(AddHostedElements);
            // The check runs before Create, so invalid sets give a logged warning and a null
            // return. Callers must handle null.
            if (!AssemblyInstance.AreElementsValidForAssembly(Doc, ids, ElementId.InvalidElementId))
            {
                Logs.Add(new LogModel(string.Format(Locale._T("Element was not valid for assembly: {0}"), model.RvtElement.Id.ToString()), LogLevel.Warning) { FailingElementId = model.RvtElement.Id });
                return null;
            }
            // Creating an assembly changes the document, so this needs an open Revit transaction.
            AssemblyInstance assemblyInst = AssemblyInstance.Create(Doc, ids, model.CategoryId);
            // Moves the assembly's origin and axes to the element's own transform.
            assemblyInst.SetTransform(model.ElemTransform);
            return assemblyInst;
        }
    }
}
