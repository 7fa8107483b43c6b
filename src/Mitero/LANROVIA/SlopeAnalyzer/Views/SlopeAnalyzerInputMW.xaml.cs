/*
 * Modal input window whose controls bind to a SlopeAnalyzerVM; the command reads the choices from
 * viewModel once Init returns Succeeded or Cancelled.
 */
using Autodesk.Revit.UI;
using Mitero.LANROVIA.SlopeAnalyzer.ViewModels;
using System.Windows;

namespace Mitero.LANROVIA.SlopeAnalyzer.Views
{
    public partial class SlopeAnalyzerInputMW : Window
    {
        /// <summary>
        /// Starts as Cancelled, so closing the window any way other than a successful Apply reports
        /// Cancelled.
        /// </summary>
        private Result Result { get; set; } = Result.Cancelled;

        public SlopeAnalyzerVM viewModel;
        public SlopeAnalyzerInputMW(ExternalCommandData commandData)
        {
            InitializeComponent();
            viewModel = new SlopeAnalyzerVM(commandData);
            DataContext = viewModel;
            Topmost = true;
        }
        public Result Init()
        {
            // Restores the last typed slope from the shared settings; the TextBox binding then
            // pushes it back into SpecifiedSlope.
            txb_Input.Text = SlopeAnalyzerVM.Settings?.InputText;
            this.ShowDialog();
            return Result;
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {

            Result = Result.Cancelled;
            Close();
        }

        private void Button_Apply(object sender, RoutedEventArgs e)
        {
            // When Apply rejects the input, the window stays open for another try.
            if (viewModel.Apply(txb_Input.Text))
            {
                Result = Result.Succeeded;
                Close();
            }
        }
        private void Button_ComboBoxSelected(object sender, RoutedEventArgs e)
        {
            txblk_Unit.Text = SlopeAnalyzerVM.patternDic[viewModel.SelectedPattern];
        }
        private void RadioButton_GiveFeedback(object sender, System.Windows.GiveFeedbackEventArgs e)
        {

        }
    }
}
