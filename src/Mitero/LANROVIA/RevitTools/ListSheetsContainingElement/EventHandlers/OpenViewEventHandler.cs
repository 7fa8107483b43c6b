/*
 * Carries out view-opening requests inside Revit's API context as an external event handler. The
 * view model first stores a list of items and an OpenType through SetData, then raises the
 * ExternalEvent; Revit later calls Execute, which records the UIApplication and dispatches on the
 * stored OpenType to one of four routines. Each routine walks the list, casts each item to the
 * model type its mode expects (ViewInfo, SheetInfo or SelectedElementInfo), and either activates a
 * view or sheet or asks Revit to show an element. Execute reads only the stored fields, so SetData
 * must come before Raise, and a second SetData made before Execute runs replaces the first
 * request.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.Models;
using Mitero.LANROVIA.RevitTools.Shared.Models;
using System;
using System.Collections.Generic;
using View = Autodesk.Revit.DB.View;

namespace Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.EventHandlers
{
    public class OpenViewEventHandler : IExternalEventHandler
    {
        /// <summary>
        /// Items to act on; their concrete type must match openType, because each routine casts
        /// with "as" to one model type.
        /// </summary>
        List<BaseModel> dataList { get; set; }
        OpenType openType { get; set; }

        /// <summary>
        /// Reassigned on every Execute so the private routines can reach ActiveUIDocument without
        /// taking a parameter.
        /// </summary>
        UIApplication app { get; set; }

        public OpenViewEventHandler() { }

        /// <summary>
        /// Revit calls this after ExternalEvent.Raise; exceptions from the routines are rethrown
        /// and leave this method unchanged.
        /// </summary>
        public void Execute(UIApplication app)
        {
            this.app = app;
            try
            {
                OpenView();
            }
            catch(System.Exception)
            {
                throw;
            }
        }

        public void SetData(List<BaseModel> dataList, OpenType openType)
        {
            this.dataList = dataList;
            this.openType = openType;
        }

        /// <summary>
        /// An openType outside these five branches falls through and leaves Revit untouched.
        /// </summary>
        void OpenView()
        {
            if (openType == OpenType.OpenNewViewZoomToElement)
            {
                OpenNewView(true);
            }
            else if (openType == OpenType.OpenNewViewOnly)
            {
                OpenNewView(false);
            }
            else if (openType == OpenType.OpenNewSheetZoomToElement)
            {
                OpenNewSheetZoomToElement();
            }
            else if (openType == OpenType.OpenNewSheetOnly)
            {
                OpenNewSheetOnly();
            }
            else if (openType == OpenType.ShowElementInCurrentView)
            {
                ShowElementInCurrentView();
            }
        }


        // Open New View
        void OpenNewView(bool isZoomToElement)
        {
            var uidoc = app.ActiveUIDocument;
            try
            {
                // A null or empty list raises an exception that propagates out of Execute.
                if (dataList == null || dataList.Count == 0)
                { throw new Exception("View or selectedElement is invalid!"); }

                foreach (var data in dataList)
                {
                    var viewInfo = data as ViewInfo;

                    uidoc.RequestViewChange(viewInfo.NativeItem);
                    uidoc.ActiveView = viewInfo.NativeItem;
                    if (isZoomToElement)
                    {
                        uidoc.ShowElements(viewInfo.parentSheet.parentElement.ID);
                    }
                }
            }
            catch(System.Exception)
            {
                throw;
            }
        }

        void OpenNewSheetOnly()
        {
            var uidoc = app.ActiveUIDocument;
            try
            {
                if (dataList == null || dataList.Count == 0)
                { throw new Exception("View or selectedElement is invalid!"); }

                foreach (var data in dataList)
                {
                    var sheetInfo = data as SheetInfo;

                    // The sheet is looked up by SheetID in the active document, so the id must
                    // belong to that document.
                    var sheet = uidoc.Document.GetElement(sheetInfo.SheetID) as ViewSheet;
                    uidoc.RequestViewChange(sheet as View);
                    uidoc.ActiveView = sheet as View;
                    
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        void OpenNewSheetZoomToElement()
        {
            var uidoc = app.ActiveUIDocument;
            try
            {
                if (dataList == null || dataList.Count == 0)
                { throw new Exception("View or selectedElement is invalid!"); }

                foreach (var data in dataList)
                {
                    var viewInfo = data as ViewInfo;

                    // The sheet is reached through the ViewInfo's parentSheet, so this mode takes
                    // ViewInfo items, not SheetInfo.
                    var sheet = uidoc.Document.GetElement(viewInfo.parentSheet.SheetID) as ViewSheet;
                    uidoc.RequestViewChange(sheet as View);
                    uidoc.ActiveView = sheet as View;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }


        // Show Element In Current View
        void ShowElementInCurrentView()
        {
            var uidoc = app.ActiveUIDocument;
            try
            {
                if (dataList == null || dataList.Count == 0)
                { throw new Exception("View or selectedElement is invalid!"); }

                foreach (var data in dataList)
                {
                    var selectedElementInfo = data as SelectedElementInfo;

                    // Each SelectedElementInfo's ID is passed to Revit's ShowElements in turn.
                    uidoc.ShowElements(selectedElementInfo.ID);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Required by IExternalEventHandler; Revit uses the returned text to identify the handler.
        /// </summary>
        public string GetName()
        {
            return "Open Views Event Handler";
        }
    }
}
