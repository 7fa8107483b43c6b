/*
 * Collects every text note type in a document by filtering its elements by class, then copies them
 * into a list of TextNoteType.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.RevitXT.Library
{
    public class Text
    {
        private List<TextNoteType> GetTextTypes(Document doc)
        {
            List<TextNoteType> textNoteTypes = new List<TextNoteType>();
            FilteredElementCollector noteTypeCollector = new FilteredElementCollector(doc);
            foreach (TextNoteType elem in noteTypeCollector.OfClass(typeof(TextNoteType)).ToElements().ToList())
            {
                textNoteTypes.Add(elem);
            }
            return textNoteTypes;
        }
    }
}
