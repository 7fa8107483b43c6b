/*
 * View model that keeps a standards file path for binding and raises OnBrowse when its bound
 * browse command runs. A handler of OnBrowse can pass the chosen path back through
 * GetStandardsFromSettings.
 */
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.Shared.Framework.Commands;
using Mitero.LANROVIA.RevitTools.Shared.ViewModels;
using System;

namespace Mitero.LANROVIA.RevitTools.LinestyleCleanup.ViewModels
{
    /// <summary>
    /// View model of SheetPlacementPropagatorView: browsing for the standards file.
    /// </summary>
    public class SheetPlacementPropagatorVM : BaseVM
    {
        public event EventHandler OnBrowse;

        public DelegateCommand cmd_Browse { get; set; }

        private string _standardsPath;
        public string StandardsPath
        {
            get => _standardsPath;
            set => ChangeAndNotify(ref _standardsPath, value, () => StandardsPath);
        }

        public SheetPlacementPropagatorVM(ExternalCommandData commandData) : base(commandData)
        {
            // The command parameter is ignored, and with no OnBrowse subscriber the command does
            // nothing.
            cmd_Browse = new DelegateCommand(param => { OnBrowse?.Invoke(this, EventArgs.Empty); });
        }

        /// <summary>
        /// Only stores the path and notifies bindings through StandardsPath's setter; the file
        /// itself is not read here.
        /// </summary>
        public void GetStandardsFromSettings(string path)
        {
            StandardsPath = path;
        }
    }
}
