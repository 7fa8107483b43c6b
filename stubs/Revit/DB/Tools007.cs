/*
 * Part of the Revit stand-in (not Revit): the members the 007 tools call (InPlaceFamily,
 * UpgradeFamilies, the modeless filter). The document-changed event is raised when a transaction
 * commits, with the ids of the elements added since it started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

        internal void RaiseDocumentChanged(Autodesk.Revit.DB.Document doc, ICollection<Autodesk.Revit.DB.ElementId> added)
        {
            var handler = DocumentChanged;
            if (handler != null) handler(this, new DocumentChangedEventArgs(added));
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Transaction
    {
        private HashSet<long> _idsAtStart;

        private void Started()
        {
            _idsAtStart = new HashSet<long>(_doc.All.Select(e => e.Id.Value));
        }

        private void Committed()
        {
            var added = _doc.All.Where(e => !_idsAtStart.Contains(e.Id.Value)).Select(e => e.Id).ToList();
            if (_doc.Application != null) _doc.Application.RaiseDocumentChanged(_doc, added);
        }
    }

    public partial class Document
    {
        // Pairs of joined elements (ids), the first one cutting the second.
        internal readonly List<long[]> JoinedPairs = new List<long[]>();
    }

    /// <summary>Joins kept as pairs of element ids on the document; no geometry is computed.</summary>
    public static partial class JoinGeometryUtils
    {
        private static long[] Find(Document doc, Element a, Element b)
        {
            return doc.JoinedPairs.FirstOrDefault(p => (p[0] == a.Id.Value && p[1] == b.Id.Value) || (p[0] == b.Id.Value && p[1] == a.Id.Value));
        }

        public static bool AreElementsJoined(Document doc, Element a, Element b) { return Find(doc, a, b) != null; }

        public static void JoinGeometry(Document doc, Element a, Element b)
        {
            doc.RequireTransaction();
            if (Find(doc, a, b) != null) throw new Autodesk.Revit.Exceptions.ArgumentException("The elements are already joined.");
            doc.JoinedPairs.Add(new[] { a.Id.Value, b.Id.Value });
        }

        public static void UnjoinGeometry(Document doc, Element a, Element b)
        {
            doc.RequireTransaction();
            var pair = Find(doc, a, b);
            if (pair == null) throw new Autodesk.Revit.Exceptions.ArgumentException("The elements are not joined.");
            doc.JoinedPairs.Remove(pair);
        }

        public static void SwitchJoinOrder(Document doc, Element a, Element b)
        {
            doc.RequireTransaction();
            var pair = Find(doc, a, b);
            if (pair == null) throw new Autodesk.Revit.Exceptions.ArgumentException("The elements are not joined.");
            var first = pair[0]; pair[0] = pair[1]; pair[1] = first;
        }

        public static bool IsCuttingElementInJoin(Document doc, Element a, Element b)
        {
            var pair = Find(doc, a, b);
            if (pair == null) throw new Autodesk.Revit.Exceptions.ArgumentException("The elements are not joined.");
            return pair[0] == a.Id.Value;
        }
    }

    public partial class ElementType
    {
        /// <summary>The type's preview image: the stand-in has none to draw.</summary>
        public System.Drawing.Bitmap GetPreviewImage(System.Drawing.Size size) { return null; }
    }
}

namespace Autodesk.Revit.UI.Events
{
    /// <summary>A task dialog about to show; DialogBoxShowing hands it to its handlers.</summary>
    public partial class TaskDialogShowingEventArgs : DialogBoxShowingEventArgs
    {
    }
}

namespace Autodesk.Windows
{
    public partial class RibbonControl
    {
        /// <summary>Keeps the ribbon's state; the stand-in's ribbon has none to keep.</summary>
        public void SaveState() { }
    }
}
