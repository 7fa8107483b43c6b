/*
 * ICommand that passes each Execute call's parameter to the action given at construction.
 */
using System;
using System.Windows.Input;

namespace Mitero.LANROVIA.RevitTools.Shared.Framework.Commands
{
    /// <summary>
    /// A command that runs the given action.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> _execute;

        public DelegateCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Always true, so bound controls stay enabled and CanExecuteChanged is never raised.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
