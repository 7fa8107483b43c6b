/*
 * Holds the code-behind of the dialog that lists the sheets and views containing elements. The
 * constructor sets a new view model as DataContext, hooks the document's closing and Save As
 * events, keeps the window on top, prepares the progress bar and subscribes to the rebuild
 * handler's progress event. Double-click handlers wrap the clicked row's item in a one-item list
 * and pass it to the matching view model method. Closing the document closes the window, and Save
 * As reruns the view model's Initialize.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.EventHandlers;
using Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.Models;
using Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.ViewModels;
using Mitero.LANROVIA.RevitTools.Shared.Dialogs;
using Mitero.LANROVIA.RevitTools.Shared.Models;
using Mitero.LANROVIA.RevitTools.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;


namespace Mitero.LANROVIA.RevitTools.ListSheetsContainingElement.Views
{
    /// <summary>
    /// Interaction logic for ListSheetsContainingElementMW.xaml
    /// </summary>
    public partial class ListSheetsContainingElementMW : BaseDialog
    {
        /// <summary>
        /// Reads DataContext on every access, so it is null until DataContext is set to this type.
        /// </summary>
        public ListSheetsContainingElementVM _ViewModel => DataContext as ListSheetsContainingElementVM;
        public ListSheetsContainingElementMW(ExternalCommandData commandData, IEnumerable<ElementId> selectedElements)
        {
            this.InitializeComponent();

            // Must run before the OnProgress subscription, which reaches the handler through
            // _ViewModel.
            DataContext = new ListSheetsContainingElementVM(commandData, selectedElements);

            // Subscribe to document event
            var doc = commandData.Application?.ActiveUIDocument?.Document;
            // Removing before adding leaves at most one subscription of this window's handlers.
            doc.DocumentClosing -= DocClose_Handler;
            doc.DocumentSavedAs -= DocRefresh_Handler;
            doc.DocumentClosing += DocClose_Handler;
            doc.DocumentSavedAs += DocRefresh_Handler;


            // Show on top of all application
            Topmost = true;

            // Initialize _Progressbar
            progressBar.Minimum = 0;
            // Starting range 0 to 1000 at value 1; progress events replace the range.
            progressBar.Maximum = 1000;
            progressBar.Value = 1;
            _ViewModel.RebuildingViewsHandler.OnProgress -= RebuildingViewsHandler_OnProgress;
            _ViewModel.RebuildingViewsHandler.OnProgress += RebuildingViewsHandler_OnProgress;
        }

        /// <summary>
        /// Resets to zero when currentValue is 0 and otherwise adds 1, ignoring currentValue's
        /// size: calls with 0 then 3 give values 0 then 1.
        /// </summary>
        private void RebuildingViewsHandler_OnProgress(int minValue, int maxValue, int currentValue, string text)
        {
            if (currentValue == 0)
            {
                progressBar.Value = currentValue;
            }

            if (progressBar.Minimum != minValue)
            {
                progressBar.Minimum = minValue;
            }

            if (progressBar.Maximum != maxValue)
            {
                progressBar.Maximum = maxValue;
            }

            // Invoke blocks the caller until the delegate runs; Background priority lets pending
            // rendering go first.
            progressBar.Dispatcher.Invoke(new Action(() =>
            {
                if (currentValue == 0)
                {
                    progressBar.Value = currentValue;
                }
                else
                {
                    progressBar.Value += 1;
                }

                progressText.Text = text;

            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        #region Method para, or input
        public Result GetResult() => Result;

        /// <summary>
        /// Show opens the window without blocking, so this returns at once.
        /// </summary>
        public void Init()
        {
            Show();
        }

        #endregion


        #region Quick one view event, without put in command

        private void ButtonCancelClick(object sender, RoutedEventArgs e)
        {
            // Cancel also sets Succeeded, so GetResult does not tell the two buttons apart.
            Result = Result.Succeeded;
            Close();
        }

        private void ButtonOKClick(object sender, RoutedEventArgs e)
        {
            Result = Result.Succeeded;
            Close();
        }
        #endregion

        private void DoubleClick_OpenView(object sender, MouseButtonEventArgs e)
        {
            // Only a double click acts; a single click does nothing.
            if (e.ClickCount == 2)
            {
                // The clicked element's DataContext is its row item, which must be a ViewInfo for
                // this handler.
                var data = (sender as FrameworkElement).DataContext as ViewInfo;

                var list = new List<BaseModel>();
                list.Add(data); 

                _ViewModel.ClickOpenInView(list);
            }
        }

        private void DoubleClick_OpenSheet(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                // A SheetInfo row leads to OpenNewSheetOnly through ClickOpenInSheet.
                var data = (sender as FrameworkElement).DataContext as SheetInfo;

                var list = new List<BaseModel>();
                list.Add(data);

                _ViewModel.ClickOpenInSheet(list);
            }
        }

        private void DoubleClick_ShowElementInCurrentView(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                // A SelectedElementInfo row leads to ShowElementInCurrentView through
                // ClickOpenInCurrentView.
                var data = (sender as FrameworkElement).DataContext as SelectedElementInfo;

                var list = new List<BaseModel>();
                list.Add(data);

                _ViewModel.ClickOpenInCurrentView(list);
            }
        }

        private void DocRefresh_Handler(object sender, System.EventArgs args)
        {
            // After Save As, rebuilds the view model's state from the active document.
            _ViewModel.Initialize();
        }

        private void DocClose_Handler(object sender, System.EventArgs args)
        {
            // Closes this window when the document closes.
            this.Close();
        }
    }
}
