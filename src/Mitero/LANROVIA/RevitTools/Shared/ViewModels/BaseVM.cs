/*
 * Base view model that keeps the Revit command data given to the constructor, plus bindable
 * loading state: a busy flag, progress start, end and current values, and progress text. Each
 * setter goes through ChangeAndNotify, which stores the value and raises PropertyChanged with the
 * property's name even when the value is unchanged.
 */
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.Common.Helpers.Framework;

namespace Mitero.LANROVIA.RevitTools.Shared.ViewModels
{
    /// <summary>
    /// Base of the tools' view models: the command data and the progress shown while loading.
    /// </summary>
    public class BaseVM : NotifyPropertyChanged
    {
        /// <summary>
        /// Set only in the constructor; derived view models read it from here.
        /// </summary>
        public ExternalCommandData CommandData { get; private set; }

        public BaseVM(ExternalCommandData commandData)
        {
            CommandData = commandData;
        }

        private bool _isLoading;
        public bool IsLoading
        {
            get => _isLoading;
            set => ChangeAndNotify(ref _isLoading, value, () => IsLoading);
        }

        /// <summary>
        /// The progress values are plain integers with no range check, so nothing here keeps the
        /// current value between start and end.
        /// </summary>
        private int _progressStartValue;
        public int ProgressStartValue
        {
            get => _progressStartValue;
            set => ChangeAndNotify(ref _progressStartValue, value, () => ProgressStartValue);
        }

        private int _progressEndValue;
        public int ProgressEndValue
        {
            get => _progressEndValue;
            set => ChangeAndNotify(ref _progressEndValue, value, () => ProgressEndValue);
        }

        private int _progressCurrentValue;
        public int ProgressCurrentValue
        {
            get => _progressCurrentValue;
            set => ChangeAndNotify(ref _progressCurrentValue, value, () => ProgressCurrentValue);
        }

        private string _progressText;
        public string ProgressText
        {
            get => _progressText;
            set => ChangeAndNotify(ref _progressText, value, () => ProgressText);
        }

        /// <summary>
        /// StartLoading and EndLoading only toggle IsLoading and leave the progress values and text
        /// unchanged, so those need resetting separately between runs.
        /// </summary>
        public void StartLoading()
        {
            IsLoading = true;
        }

        public void EndLoading()
        {
            IsLoading = false;
        }
    }
}
