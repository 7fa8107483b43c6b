/*
 * Holds the input window's state and mirrors every choice into a static SettingsModel, so the next
 * window opened while the add-in stays loaded starts with the previous pattern, slope text,
 * analysis option and face filter. Each setter notifies bindings through ChangeAndNotify and then
 * copies the new value into Settings, which is why Settings is created before _Initialize runs.
 * Apply only checks that a pattern and input text are present and does no numeric parsing.
 */
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.Common.Helpers.Framework;
using Mitero.LANROVIA.SlopeAnalyzer.Models;
using Mitero.LANROVIA.SlopeAnalyzer.Services;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Mitero.LANROVIA.SlopeAnalyzer.ViewModels
{
    public class SlopeAnalyzerVM : NotifyPropertyChanged
    {
        /// <summary>
        /// Keys are the pattern names shown in the combo box and matched in SlopeComputer; values
        /// are the unit suffix shown next to the slope box, empty for Proportion.
        /// </summary>
        public static Dictionary<string, string> patternDic = new Dictionary<string, string>()
        {
            {"Degree","°" },{"Proportion","" },{"Inch/Feet","/foot(12 inch)" }
        };

        /// <summary>
        /// Static, so it outlives each window and each command run.
        /// </summary>
        public static SettingsModel Settings { get; set; }

        private ExternalCommandData CommandData { get; set; }

        private ObservableCollection<string> _inputPatterns;
        private string _selectedPattern;
        private string _patternImage;
        private string _specifiedSlope;
        private SlopeAnalyzerOptions _selectedAnalyzeOption;
        private bool _topFacesOnly;

        private SlopeAnalyzerService _slopeAnalyzerService;
        public SlopeAnalyzerVM(ExternalCommandData commandData)
        {
            CommandData = commandData;

            // Created only on the first run; later windows reuse the stored values.
            if (Settings == null)
            {
                Settings = new Models.SettingsModel()
                {
                    InputText = "",
                    SelectedPattern = ""
                };
            }
            _Initialize();
        }

        public ObservableCollection<string> InputPatterns
        {
            get
            {
                return _inputPatterns;
            }
            set
            {
                ChangeAndNotify(ref _inputPatterns, value, () => InputPatterns);
                // Restores the stored pattern once the list is filled; on a first run the stored
                // pattern is empty, so nothing is selected.
                if (value != null && value.Any())
                {
                    if (Settings?.SelectedPattern != null && !string.IsNullOrWhiteSpace(Settings.SelectedPattern))
                    {
                        SelectedPattern = Settings.SelectedPattern;
                    }
                }
            }
        }

        public string SelectedPattern
        {
            get
            {
                return _selectedPattern;
            }
            set
            {
                ChangeAndNotify(ref _selectedPattern, value, () => SelectedPattern);
                // Writes through to the shared settings, relying on the constructor having already
                // created Settings.
                Settings.SelectedPattern = _selectedPattern;
            }
        }

        public string PatternImage
        {
            get
            {
                return _patternImage;
            }
            set
            {
                ChangeAndNotify(ref _patternImage, value, () => PatternImage);
            }
        }
        public string SpecifiedSlope
        {
            get
            {
                return _specifiedSlope;
            }
            set
            {
                ChangeAndNotify(ref _specifiedSlope, value, () => SpecifiedSlope);
                Settings.InputText = _specifiedSlope;
            }
        }
        public SlopeAnalyzerOptions SelectedAnalyzeOption
        {
            get
            {
                return _selectedAnalyzeOption;
            }
            set
            {
                ChangeAndNotify(ref _selectedAnalyzeOption, value, () => SelectedAnalyzeOption);
                Settings.SlopeAnalyzerOptions = _selectedAnalyzeOption;

            }
        }
        public bool TopFacesOnly
        {
            get
            {
                return _topFacesOnly;
            }
            set
            {
                ChangeAndNotify(ref _topFacesOnly, value, () => TopFacesOnly);
                Settings.TopFacesOnly = _topFacesOnly;
            }
        }

        private void _Initialize()
        {
            _patternImage = "pack://application:,,,/Mitero.LANROVIA.SlopeAnalyzer;component/Images/Empty.png";
            _slopeAnalyzerService = new SlopeAnalyzerService(CommandData);
            InputPatterns = new ObservableCollection<string>(patternDic.Keys);

            // Settings is always non-null here, so the fallbacks are not used: a fresh model gives
            // empty text, the enum's default value and false for TopFacesOnly.
            SpecifiedSlope = Settings?.InputText ?? "";
            SelectedAnalyzeOption = Settings?.SlopeAnalyzerOptions ?? SlopeAnalyzerOptions.Max;
            TopFacesOnly = Settings?.TopFacesOnly ?? true;
        }

        public bool Apply(string inputValue)
        {
            // Returns false after an error dialog when the input text is null, or when Max or Min
            // is chosen with no pattern selected; any other text, including an empty string,
            // passes.
            if ((SelectedAnalyzeOption == SlopeAnalyzerOptions.Max || SelectedAnalyzeOption == SlopeAnalyzerOptions.Min) && SelectedPattern == null || inputValue == null)
            {
                TaskDialog.Show("Error", "Pattern or input is empty!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps the selected pattern name to an image path for PatternImage; an unknown or null
        /// pattern sets it to null.
        /// </summary>
        public void ChangeImage()
        {
            string image = null;
            switch (SelectedPattern)
            {
                case "Degree":
                    image = "pack://application:,,,/Mitero.LANROVIA.SlopeAnalyzer;component/Images/DegreePattern.png";
                    break;
                case "Proportion":
                    image = "pack://application:,,,/Mitero.LANROVIA.SlopeAnalyzer;component/Images/ProportionPattern.png";
                    break;
                case "Inch/Feet":
                    image = "pack://application:,,,/Mitero.LANROVIA.SlopeAnalyzer;component/Images/InchPerFeetPattern.png";
                    break;
            }
            PatternImage = image;
        }
    }
}
