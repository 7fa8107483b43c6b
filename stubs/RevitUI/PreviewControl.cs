/*
 * Stand-in for the Revit API: the preview of a view in a dialog. A WPF control, which does not run
 * under Mono; it keeps the document and the view it shows.
 */
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public partial class PreviewControl : System.Windows.Controls.UserControl, IDisposable
    {
        public PreviewControl(Document document, ElementId viewId) { Document = document; ViewId = viewId; }
        internal Document Document { get; private set; }
        internal ElementId ViewId { get; private set; }
        public void Dispose() { }
    }
}
