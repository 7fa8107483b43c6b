/*
 * A Revit external application. On startup it hooks assembly resolution for the Newtonsoft and
 * RestSharp DLLs that sit beside the add-in, and builds the ribbon from the *.ribbon.xml files in
 * the assembly folder. It hosts two modeless forms, clash and filter. Each Show method creates its
 * form once and subscribes an Idling handler; the handler takes the form's pending request,
 * executes it inside Revit's idle callback, wakes the form, and unsubscribes itself once the form
 * is disposed. The static _thisApp lets static command entry points reach the instance that owns
 * the DirectContext3D drawing servers. m_servers and m_documents track the servers added and the
 * documents whose views must be refreshed when those servers are removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Component;
using Mitero.RevitXT.WPF.Clash;
using Mitero.RevitXT.WPF.Clash.Controllers;
using Mitero.RevitXT.WPF.Clash.Models;
using Telerik.WinControls;

namespace Mitero.RevitXT.WPF
{
	[Regeneration(RegenerationOption.Manual)]
	public class Startup : IExternalApplication
    {
		#region ClassMembers

		/// <summary>
		/// Set in OnStartup. The static Process methods do nothing while it is still null.
		/// </summary>
		internal static Startup _thisApp;

        private UIControlledApplication _controlledApp;

        #endregion

        #region ClashMembers

        /// <summary>
        /// The single clash form. ShowClashForm creates a new one only when this is null or
        /// disposed.
        /// </summary>
        private ClashForm _clashForm;
		// a list of our external server objects
		private System.Collections.Generic.List<RevitElementDrawingServer> m_servers;
		// keep track of which documents servers have been added to
		private System.Collections.Generic.HashSet<Autodesk.Revit.DB.Document> m_documents;
		// for testing purposes, a constant offset to apply to the element
		private Autodesk.Revit.DB.XYZ m_offset = new Autodesk.Revit.DB.XYZ(0, 0, 45.0);
        #endregion

        #region Startup

        public Result OnStartup( UIControlledApplication application )
        {
			_thisApp = this; 
            // save reference to Revit app
            _controlledApp = application;

            RadControl.EnableRadAutoScale = false;

            // Subscribed here and removed in OnShutdown.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

            // The ribbon is built from the ribbon files shipped beside the add-in.
            bool ribbonAvailable = false, suppressCheck = false;
            string rootFolder = Msg.AssemblyFolder();
            var panels = new Dictionary<string, RibbonPanel>();
            var pullDowns = new Dictionary<string, PulldownButton>();
            var allButtons = new List<RibbonItem>();
            // The panels, pulldowns and buttons collections are filled through ref parameters, but
            // this class keeps none of them after OnStartup returns.
            Library.RibbonService.LoadRibbonFiles(application, ref ribbonAvailable, ref rootFolder, new DirectoryInfo(rootFolder).GetFiles("*.ribbon.xml"), true,
                ref panels, ref pullDowns, ref allButtons, ref suppressCheck);

            return Result.Succeeded;
        }

        public Result OnShutdown( UIControlledApplication application )
        {
            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;

            return Result.Succeeded;
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Matches by substring of the requested assembly name and loads the DLL from the
            // executing assembly's folder. Returning null leaves the request unresolved by this
            // handler.
            if (args.Name.Contains("Newtonsoft"))
            {
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                path = Path.Combine(path, "Newtonsoft.Json.dll");

                if (File.Exists(path))
                    return Assembly.LoadFrom(path);
            }
            if(args.Name.Contains("RestSharp"))
            {
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                path = Path.Combine(path, "Restsharp.dll");

                if (File.Exists(path))
                    return Assembly.LoadFrom(path);
            }

            return null;           
        }

        #endregion

        #region ClashMethod

        /// <summary>
        /// While the form is open, a second call does nothing, so IdlingHandler is subscribed once
        /// per form instance.
        /// </summary>
        public void ShowClashForm(UIApplication uiapp)
        {
            if (_clashForm == null || _clashForm.IsDisposed)
            {
                _clashForm = new ClashForm(uiapp);
                _clashForm.Show();

                uiapp.Idling += IdlingHandler;
            }
        }

        public void IdlingHandler(object sender, Autodesk.Revit.UI.Events.IdlingEventArgs args)
        {
            UIApplication uiapp = sender as UIApplication;
            // Family documents are ignored. With no active document the Controller is cleared, so
            // ClashForm_Idling builds a new one once a document is active again.
            if (uiapp?.ActiveUIDocument?.Document?.IsFamilyDocument == true) { return; }
            if (_clashForm != null)
            {
                if (uiapp == null || uiapp.ActiveUIDocument == null || uiapp.ActiveUIDocument.Document == null)
                {
                    _clashForm.Controller = null;
                    return;
                }
            }

            // When the form is closed, the handler removes itself from Idling, so idle callbacks
            // stop reaching this class.
            if (_clashForm == null || _clashForm.IsDisposed)
            {
                uiapp.Idling -= IdlingHandler;
                return;
            }
            ClashForm_Idling(uiapp);
        }

        private void ClashForm_Idling(UIApplication uiapp)
        {
                if (_clashForm != null)
                {
                    // The controller is rebuilt when there is none or when the active document's
                    // PathName differs from the controller's, for example after the user switches
                    // documents.
                    if (_clashForm.Controller == null ||
                        _clashForm.Controller.UiDoc.Document.PathName.IsNotEqualTo(uiapp.ActiveUIDocument.Document.PathName))
                        _clashForm.Controller = new ClashController(uiapp);

                    // this is called when Revit goes idle
                    RequestId request = _clashForm.Request.Take();    

                    // The request payload is read right after Take, so it belongs to the same
                    // pending request.
                    System.Collections.Generic.ICollection<ElementId> elemIds = _clashForm.Request.SelectedElements;
                    List<ClashModel> selectedData = _clashForm.Request.SelectedIssues;
            BindingList<ClashModel> cdata = _clashForm.Request.Clashes;
            UiClashModel UiSource = _clashForm.Request.UiModel; //콤보박스 선택 정보

            List<ElementId> onlySet = null;

                    // None means nothing is pending. The request is reset to None on success and
                    // on failure, and WakeUp runs in finally in every case.
                    if (request != RequestId.None)
                    {
                        try
                        {
                            RequestHandler.Execute(uiapp, request, elemIds, selectedData, cdata ,
                                _clashForm.Request.PaintColor, UiSource, out onlySet);
                            _clashForm.Request.Make(RequestId.None);
                        }
                        catch (Exception e)
                        {
                            _clashForm.Request.Make(RequestId.None);
                            // Only the exception message is shown; the form stays open and keeps
                            // taking requests.
                            TaskDialog.Show("Error", e.Message);
                        }
                        finally
                        {
                            _clashForm.WakeUp();
                        }
                    }
                }
        }

        #region FilterMethod

        /// <summary>
        /// The single filter form, managed like _clashForm through ShowFilterForm and
        /// FilterIdlingHandler.
        /// </summary>
        private ModelessFilter.ModelessForm _filterForm;

        public void ShowFilterForm(UIApplication uiapp)
        {
            if (_filterForm == null || _filterForm.IsDisposed)
            {
                _filterForm = new ModelessFilter.ModelessForm(uiapp);
                _filterForm.Show();

                uiapp.Idling += FilterIdlingHandler;
            }
        }

        // Carries out the filter form's request when Revit goes idle, as ClashForm_Idling does.
        public void FilterIdlingHandler(object sender, Autodesk.Revit.UI.Events.IdlingEventArgs args)
        {
            UIApplication uiapp = sender as UIApplication;
            if (_filterForm == null || _filterForm.IsDisposed)
            {
                uiapp.Idling -= FilterIdlingHandler;
                return;
            }

            ModelessFilter.RequestId request = _filterForm.Request.Take();
            if (request != ModelessFilter.RequestId.None)
            {
                try
                {
                    // Unlike the clash path, exceptions from Execute are not caught here. The
                    // finally block still wakes the form before the exception propagates out of
                    // the Idling callback.
                    ModelessFilter.RequestHandler.Execute(uiapp, request, _filterForm.Request.SelectedElements, _filterForm.Request.PaintColor);
                }
                finally
                {
                    _filterForm.WakeUp();
                }
            }
        }

        #endregion

        /// <summary>
        /// Static entry point for commands. It does nothing before OnStartup has set _thisApp.
        /// </summary>
        public static void ProcessCommandDuplicateGraphics(Autodesk.Revit.DB.Document document)
        {
            if (_thisApp != null)
                _thisApp.AddMultipleRevitElementServers( new UIDocument(document) );
        }

        /// <summary>
        /// Passing a null document removes this class's drawing servers for all documents and
        /// refreshes every tracked document's views.
        /// </summary>
        public static void ProcessCommandClearExternalGraphics(Autodesk.Revit.DB.Document document)
        {
            if (_thisApp != null)
                _thisApp.unregisterServers( null, true );
        }

        /// <summary>
        /// Creates the tracking collections lazily; each server method calls it first so they exist
        /// before use.
        /// </summary>
        public void InitThis()
        {
            if ( null == m_servers ){ m_servers = new System.Collections.Generic.List<RevitElementDrawingServer>();}
            if (null == m_documents) { m_documents = new System.Collections.Generic.HashSet<Autodesk.Revit.DB.Document>(); }
        }

        /// <summary>
        /// Let user select an element and create a copy of its geometry in an IExternalServer.
        /// </summary>
        public void AddRevitElementServer( UIDocument uidoc )
        {
            InitThis();
            // To draw, a server must be both added to the service and included in its active set.
            // The new id is appended to the ids that are already active, so earlier servers stay
            // active.
            Autodesk.Revit.DB.Reference reference = uidoc.Selection.PickObject(ObjectType.Element, "Select an element to duplicate with DirectContext3D");
            Autodesk.Revit.DB.Element element = uidoc.Document.GetElement(reference);
            Autodesk.Revit.DB.ExternalService.ExternalService externalService = Autodesk.Revit.DB.ExternalService.ExternalServiceRegistry.GetService(Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.DirectContext3DService);
            RevitElementDrawingServer server = new RevitElementDrawingServer(uidoc, element, m_offset);
            externalService.AddServer(server);
            m_servers.Add(server);
            Autodesk.Revit.DB.ExternalService.MultiServerService multiServerService = externalService as Autodesk.Revit.DB.ExternalService.MultiServerService;
            System.Collections.Generic.IList<System.Guid> activeServerIds = multiServerService.GetActiveServerIds();
            activeServerIds.Add(server.GetServerId());
            multiServerService.SetActiveServers(activeServerIds);
            m_documents.Add(uidoc.Document);
            // Redraws the open views so the added graphics appear.
            uidoc.UpdateAllOpenViews();  //uidoc전부 show graphics
        }
        /// <summary>
        /// Let user select elements and create a copy of their geometry in IExternalServers.
        /// </summary>
        public void AddMultipleRevitElementServers( UIDocument uidoc )
        {
            InitThis();
            try
            {
                System.Collections.Generic.IList<Autodesk.Revit.DB.Reference> references 
                    = uidoc.Selection.PickObjects(ObjectType.Element, "Select elements to duplicate with DirectContext3D");
                Autodesk.Revit.DB.ExternalService.ExternalService externalService 
                    = Autodesk.Revit.DB.ExternalService.ExternalServiceRegistry.GetService(Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.DirectContext3DService);
                Autodesk.Revit.DB.ExternalService.MultiServerService multiServerService = externalService as Autodesk.Revit.DB.ExternalService.MultiServerService;
                // The active ids are fetched once, extended for each picked element, and set once
                // after the loop.
                System.Collections.Generic.IList<System.Guid> activeServerIds = multiServerService.GetActiveServerIds();
                foreach (Autodesk.Revit.DB.Reference reference in references)
                {
                    Autodesk.Revit.DB.Element element = uidoc.Document.GetElement(reference);
                    RevitElementDrawingServer server = new RevitElementDrawingServer(uidoc, element, m_offset);
                    externalService.AddServer(server);
                    m_servers.Add(server);
                    activeServerIds.Add(server.GetServerId());
                }
                multiServerService.SetActiveServers(activeServerIds);
                m_documents.Add(uidoc.Document);
                uidoc.UpdateAllOpenViews();  //uidoc전부 show graphics
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // nothing selected        
            }
            catch (Exception ex)
            {
                // On any other failure, the servers already added to m_servers are merged into the
                // active set without duplicates, the views are refreshed, and then the error is
                // shown.
                Autodesk.Revit.DB.ExternalService.MultiServerService multiServerService
                    = Autodesk.Revit.DB.ExternalService.ExternalServiceRegistry.GetService(Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.DirectContext3DService) as Autodesk.Revit.DB.ExternalService.MultiServerService;
                System.Collections.Generic.IList<System.Guid> activeServerIds = multiServerService.GetActiveServerIds();
                foreach (RevitElementDrawingServer server in m_servers)
                {
                    if (!activeServerIds.Contains(server.GetServerId())) activeServerIds.Add(server.GetServerId());
                }
                multiServerService.SetActiveServers(activeServerIds);
                m_documents.Add(uidoc.Document);
                uidoc.UpdateAllOpenViews();
                TaskDialog.Show("Error", ex.Message);
            }
        }

        /// <summary>
        /// Remove all Revit element servers related to the given document.
        /// </summary>
        /// <param name="document">The document to unregister servers from.</param>
        public void unregisterServers( Autodesk.Revit.DB.Document document, bool updateViews )
        {
            Autodesk.Revit.DB.ExternalService.ExternalService externalService = Autodesk.Revit.DB.ExternalService.ExternalServiceRegistry.GetService(Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.DirectContext3DService);
            Autodesk.Revit.DB.ExternalService.MultiServerService multiServerService = externalService as Autodesk.Revit.DB.ExternalService.MultiServerService;
            // If the service cannot be cast to MultiServerService, nothing is removed and the
            // tracking lists are left as they are.
            if (null == multiServerService)
            {
                // no external servers registered
                return;
            }
            // Only RevitElementDrawingServer instances are removed, and other servers are left
            // alone. A null document removes all of them; otherwise only those whose Document
            // equals it are removed.
            foreach (System.Guid guid in externalService.GetRegisteredServerIds())
            {
                RevitElementDrawingServer server = externalService.GetServer(guid) as RevitElementDrawingServer;
                if( null != server )
                {
                    if( null == document || document.Equals(server.Document) )
                        externalService.RemoveServer(guid); 
                }
            }
            // Ensures the lists exist even when no server was ever added, before they are pruned
            // below.
            InitThis();
            if (null != document)
            {
                // Mirrors the service-side removal in m_servers, then refreshes this document's
                // views and stops tracking it.
                m_servers.RemoveAll(server => document.Equals(server.Document));
                if(updateViews) new UIDocument(document).UpdateAllOpenViews();
                m_documents.Remove(document);
            }
            else
            {
                m_servers.Clear();
                if (updateViews)
                {
                    // Refreshes each document that ever received a server before the tracking set
                    // is cleared.
                    foreach (Autodesk.Revit.DB.Document doc in m_documents)
                    {
                        new UIDocument(doc).UpdateAllOpenViews();
                    }
                }
                m_documents.Clear();
            }
        }
        #endregion

        public string GetApplicationLanguage()
        {
            // "ENG" is returned before OnStartup has stored the controlled application.
            if (_controlledApp != null)
            {
                Autodesk.Revit.ApplicationServices.Application app = _controlledApp.ControlledApplication;

                return app.Language.ToDescription();
            }
            else
                return "ENG";
        }
    }
}
