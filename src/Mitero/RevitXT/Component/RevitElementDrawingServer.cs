/*
 * A DirectContext3D server that shows a copy of an element's graphics, moved by an offset, in the
 * views of the element's document.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.DirectContext3D;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;

namespace Mitero.RevitXT.Component
{
    public class RevitElementDrawingServer : IDirectContext3DServer
    {
        /// <summary>
        /// A fresh Guid per instance, returned by GetServerId, so each server instance has its own
        /// identity with the service.
        /// </summary>
        private readonly Guid _id = Guid.NewGuid();

        public RevitElementDrawingServer(UIDocument uiDoc, Element element, XYZ offset)
        {
            UiDoc = uiDoc;
            Element = element;
            Offset = offset;
        }

        public UIDocument UiDoc { get; private set; }

        public Element Element { get; private set; }

        public XYZ Offset { get; private set; }

        /// <summary>
        /// Read through UiDoc on every access.
        /// </summary>
        public Document Document
        {
            get { return UiDoc.Document; }
        }

        public Guid GetServerId()
        {
            return _id;
        }

        public ExternalServiceId GetServiceId()
        {
            // Binds the server to Revit's built-in DirectContext3D service.
            return ExternalServices.BuiltInExternalServices.DirectContext3DService;
        }

        public string GetName()
        {
            return "Mitero duplicate graphics";
        }
    }
}
