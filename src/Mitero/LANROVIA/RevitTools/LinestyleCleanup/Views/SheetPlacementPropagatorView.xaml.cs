/*
 * Code-behind for a modal WPF dialog driven by a SheetPlacementPropagatorVM built from the Revit
 * command data. The view model's browse request is answered with a file picker, and the chosen
 * path is handed back for loading standards. Init shows the window and returns the Result left
 * when it closes.
 */
using Autodesk.Revit.DB.Events;
using Mitero.LANROVIA.RevitTools.LinestyleCleanup.Models;
using Mitero.LANROVIA.RevitTools.LinestyleCleanup.ViewModels;
using Mitero.LANROVIA.RevitTools.Shared.Dialogs;
using Mitero.LANROVIA.RevitTools.Shared.Models;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace Mitero.LANROVIA.RevitTools.LinestyleCleanup.Views
{
    /// <summary>
    /// Interaction logic for SheetPlacementPropagatorView.xaml
    /// </summary>
    public partial class SheetPlacementPropagatorView : BaseDialog
    {
        public SheetPlacementPropagatorVM _ViewModel => this.DataContext as SheetPlacementPropagatorVM;

        public SheetPlacementPropagatorView(Autodesk.Revit.UI.ExternalCommandData commandData)
        {
            InitializeComponent();
            SheetPlacementPropagatorVM viewModel = new SheetPlacementPropagatorVM(commandData);
            DataContext = viewModel;
            viewModel.OnBrowse += (s, e) =>
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                var response = fileDialog.ShowDialog(this);
                // Only an explicit OK loads anything. A false or null result from the picker is
                // ignored.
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
            // Closing through Cancel is reported to Revit as Succeeded, not as Cancelled.
            Result = Autodesk.Revit.UI.Result.Succeeded;
            Close();
        }
    }
}
