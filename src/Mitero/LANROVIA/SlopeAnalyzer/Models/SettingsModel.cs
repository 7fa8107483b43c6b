/*
 * Plain holder for the input window's last choices, kept in SlopeAnalyzerVM.Settings between runs.
 */
using Mitero.LANROVIA.SlopeAnalyzer.Models;
using Mitero.LANROVIA.SlopeAnalyzer.ViewModels;

namespace Mitero.LANROVIA.SlopeAnalyzer.Models
{
    public class SettingsModel
    {
        public string InputText { get; set; }
        public string SelectedPattern { get; set; }
        public bool TopFacesOnly { get; set; }
        public SlopeAnalyzerOptions SlopeAnalyzerOptions { get; set; }
    }

}
