using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.LinestyleCleanup.Models;
using Mitero.LANROVIA.RevitTools.Service.LinestyleCleanupDomain;
using Mitero.LANROVIA.RevitTools.Shared.Framework.Commands;
using Mitero.LANROVIA.RevitTools.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Mitero.LANROVIA.RevitTools.LinestyleCleanup.ViewModels
{
    /// <summary>
    /// Splits the document's line styles into the standard ones (named in the standards) and the
    /// others, which the user maps one by one onto the selected standard style.
    /// </summary>
    public class LinestyleCleanupVM : BaseVM
    {
        private LinestyleUtilities _utilities { get; set; }

        public event EventHandler OnBrowse;

        public DelegateCommand cmd_Browse { get; set; }

        private ObservableCollection<LineStyleInfo> _standardStyles;
        public ObservableCollection<LineStyleInfo> StandardStyles
        {
            get => _standardStyles;
            set => ChangeAndNotify(ref _standardStyles, value, () => StandardStyles);
        }

        private ObservableCollection<LineStyleInfo> _nonStandardStyles;
        public ObservableCollection<LineStyleInfo> NonStandardStyles
        {
            get => _nonStandardStyles;
            set => ChangeAndNotify(ref _nonStandardStyles, value, () => NonStandardStyles);
        }

        private LineStyleInfo _selectedStandard;
        public LineStyleInfo SelectedStandard
        {
            get => _selectedStandard;
            set => ChangeAndNotify(ref _selectedStandard, value, () => SelectedStandard);
        }

        public LinestyleCleanupVM(ExternalCommandData commandData) : base(commandData)
        {
            _utilities = new LinestyleUtilities(commandData);
            cmd_Browse = new DelegateCommand(param => { OnBrowse?.Invoke(this, EventArgs.Empty); });

            LoadStandards(_utilities.GetLineStandardsFromSettings());
        }

        // Standards taken from a Revit template: the names of its line styles.
        public void GetStandardsFromSettings(string path)
        {
            LoadStandards(_utilities.GetStandardNamesFromRevitTemplate(path));
        }

        // The lines of the clicked style take the selected standard style, and the clicked style is deleted.
        public void ProcessMapping(LineStyleInfo item)
        {
            if (item == null || SelectedStandard == null)
                return;

            if (_utilities.ReplaceLineStyle(item.Data, SelectedStandard.Data).Item2)
                NonStandardStyles.Remove(item);
        }

        void LoadStandards(IEnumerable<string> standardNames)
        {
            var names = new HashSet<string>(standardNames ?? Enumerable.Empty<string>());
            var styles = _utilities.GetAllLinesSubCategories().Select(data => new LineStyleInfo(data)).ToList();
            StandardStyles = new ObservableCollection<LineStyleInfo>(styles.Where(s => names.Contains(s.Name)));
            NonStandardStyles = new ObservableCollection<LineStyleInfo>(styles.Where(s => !names.Contains(s.Name)));
            SelectedStandard = null;
        }
    }
}
