/*
 * Code-behind for a modal WPF dialog. It creates its view model from the Revit command data and
 * binds that view model as DataContext. It answers the view model's browse request with a file
 * picker and passes the chosen path back so standards can be loaded. Init blocks until the window
 * closes, then returns the Result set by the handlers.
 */
using Autodesk.Revit.DB.Events;
using Mitero.LANROVIA.RevitTools.LinestyleCleanup.Models;
using Mitero.LANROVIA.RevitTools.LinestyleCleanup.ViewModels;
using Mitero.LANROVIA.RevitTools.Shared.Dialogs;
using Mitero.LANROVIA.RevitTools.Shared.Models;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Mitero.LANROVIA.RevitTools.LinestyleCleanup.Views
{
    /// <summary>
    /// Interaction logic for LinestyleCleanupView.xaml
    /// </summary>
    public partial class LinestyleCleanupView : BaseDialog
    {
        public ViewModels.LinestyleCleanupVM _ViewModel => this.DataContext as ViewModels.LinestyleCleanupVM;

        public LinestyleCleanupView(Autodesk.Revit.UI.ExternalCommandData commandData)
        {
            InitializeComponent();
            LinestyleCleanupVM viewModel = new LinestyleCleanupVM(commandData);
            DataContext = viewModel;
            // The view model raises this browse request. A picker that is cancelled or closed
            // returns false or null, and then nothing is loaded.
            viewModel.OnBrowse += (s, e) =>
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                var response = fileDialog.ShowDialog(this);
                if (response == true)
                {
                    viewModel.GetStandardsFromSettings(fileDialog.FileName);
                }
            };
        }
        public Autodesk.Revit.UI.Result Init()
        {
            this.ShowDialog();
            return Result;
        }
        private void ButtonCancelClick(object sender, RoutedEventArgs e)
        {
            // Cancel still reports Succeeded, so Revit does not treat closing without changes as a
            // failure or a cancellation.
            Result = Autodesk.Revit.UI.Result.Succeeded;
            Close();
        }

        private void MappedItemMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The clicked element's Tag is passed on as a LineStyleInfo. A Tag of any other type
            // reaches ProcessMapping as null.
            _ViewModel.ProcessMapping((sender as FrameworkElement).Tag as LineStyleInfo);
        }
    }
}
