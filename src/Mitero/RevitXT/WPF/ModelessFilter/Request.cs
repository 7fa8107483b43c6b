#region Namespaces

using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Threading;

#endregion //Namespaces

namespace Mitero.RevitXT.WPF.ModelessFilter
{
    // Class for passing the requests
    public class Request
    {
        // integer to store the request inside
        private int m_request = (int)RequestId.None;

        /// <summary>
        /// Take the request; only used in the ExternalEvent.handler
        /// </summary>
        /// <returns>Value of the request before resetting, RequestId.None if no request recorded</returns>
        public RequestId Take()
        {
            return (RequestId)Interlocked.Exchange(ref m_request, (int)RequestId.None);
        }

        /// <summary>
        /// Make the request.
        /// </summary>
        /// <param name="request"></param>
        public void Make(RequestId request)
        {
            Interlocked.Exchange(ref m_request, (int)request);
        }
        public List<Element> SelectedElements { get; set; }
        public Color PaintColor { get; set; }
    }
}
