/*
 * Collects the ids of elements added in each document change into one list through a handler for
 * the document-changed event, while the command entry itself returns Succeeded without touching
 * the document.
 */
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;

namespace Mitero.RevitXT.Structure;

[Regeneration(RegenerationOption.Manual)]
[Transaction(TransactionMode.Manual)]
internal class InPlaceFamilyCommand : IExternalCommand
{
    private readonly List<ElementId> _added_element_ids = [];

    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        commandData.Application.Application.DocumentChanged += OnDocumentChanged;
        return Result.Succeeded;
    }

    private void OnDocumentChanged(object sender, DocumentChangedEventArgs e)
    {
        this._added_element_ids.AddRange(e.GetAddedElementIds());
    }
}
