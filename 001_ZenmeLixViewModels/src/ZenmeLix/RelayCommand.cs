/*
 * Adapts a pair of delegates to ICommand so a view model can expose a method as a bindable command
 * with an optional enable check.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace ZenmeLix
{
    public class RelayCommand : ICommand
    {

        #region Fields

        readonly Action<object> _execute;
        readonly Predicate<object> _canExecute;

        #endregion

        #region Constructors

        public RelayCommand(Action<object> execute)
            : this(execute, null)
        { }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // Only the execute delegate is required; a null canExecute leaves the command enabled
            // at all times.
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }
        #endregion

        #region ICommand Members

        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return _canExecute == null ? true : _canExecute(parameter);
        }

        /// <summary>
        /// Handlers are passed on to CommandManager.RequerySuggested, so WPF re-runs CanExecute
        /// whenever it suggests a requery, such as after user input, rather than this class raising
        /// the event itself.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
			_execute(parameter);
        }

        #endregion
    }
}
