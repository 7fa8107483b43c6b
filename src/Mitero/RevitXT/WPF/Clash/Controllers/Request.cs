/*
 * Passes a request code and its data from the UI thread to an event handler: the UI fills the data
 * properties and calls Make, and the handler calls Take.
 */
using Autodesk.Revit.DB;

using Mitero.RevitXT.WPF.Clash.Models;

using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace Mitero.RevitXT.WPF.Clash.Controllers
{
    /// <summary>
    /// Thread (UI to Event Handler) data exchange object
    /// </summary>
    public class Request
    {
        private int m_request = (int)RequestId.None;
        public RequestId Take()
        {
            // Swaps in None and returns the old value in one atomic step, so a second Take sees
            // None and no request is handled twice.
            return (RequestId)Interlocked.Exchange(
              ref m_request, (int)RequestId.None);
        }

        public void Make(RequestId request)
        {
            Interlocked.Exchange(ref m_request, (int)request);
        }

        // data

        public ICollection<ElementId> SelectedElements { get; set; }

        public UiClashModel UiModel { get; set; }

        public Color PaintColor { get; set; }

        public BindingList<ClashModel> Clashes { get; set; }

        public List<ClashModel> SelectedIssues { get; set; }


    }
}
