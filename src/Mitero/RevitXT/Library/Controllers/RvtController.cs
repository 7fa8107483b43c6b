/*
 * The base of the tools' controllers: it holds the Revit context of the running command (the
 * application, the active document, its view and selection, Revit's window as dialog owner) and
 * the log of messages for the user. A tool overrides the steps it needs; its form saves the
 * tool's settings itself.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Library.Controllers
{
    internal abstract class RvtController : IDisposable
    {
        protected RvtController(UIApplication uiapp)
        {
            UiApp = uiapp;
            Logs = new List<LogModel>();
            IsValid = uiapp.ActiveUIDocument != null;
        }

        public UIApplication UiApp { get; private set; }

        public Autodesk.Revit.ApplicationServices.Application App
        {
            get { return UiApp.Application; }
        }

        public UIDocument UiDoc
        {
            get { return UiApp.ActiveUIDocument; }
        }

        public Document Doc
        {
            get { return UiDoc.Document; }
        }

        public Autodesk.Revit.DB.View ActiveView
        {
            get { return Doc.ActiveView; }
        }

        public Autodesk.Revit.UI.Selection.Selection RvtSelection
        {
            get { return UiDoc.Selection; }
        }

        public WindowHandle HWndRevit
        {
            get { return new WindowHandle(UiApp.MainWindowHandle); }
        }

        public List<LogModel> Logs { get; set; }

        private ProjectUnitData _pud;

        /// <summary>
        /// The document's units, for reading and writing lengths as the project shows them.
        /// </summary>
        public ProjectUnitData Pud
        {
            get { return _pud ??= new ProjectUnitData(Doc.MyUnits(), UiApp); }
        }

        public bool IsInitialized { get; set; }

        public bool IsValid { get; set; }

        public virtual void LoadSettings()
        {
        }

        public virtual void SaveSettings()
        {
        }

        public virtual void ReadData()
        {
        }

        public virtual void SaveData()
        {
        }

        public virtual void Execute()
        {
        }

        public virtual void FilterData(string filter)
        {
        }

        public virtual void CheckedToSelected(int i)
        {
        }

        public virtual void Cleanup()
        {
        }

        public void Dispose()
        {
        }
    }
}
