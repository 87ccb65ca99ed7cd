using System;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    /// <summary>
    /// Constructs a RelayCommand
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class RelayCommand<T> : ICommand
    {
        #region MEMBERS
        
        /// <summary>
        /// An Action
        /// </summary>
        private readonly Action<T> _execute;
        
        /// <summary>
        /// A Predicate
        /// </summary>
        private readonly Predicate<T> _canExecute;

        #endregion

        #region  Constructors

        /// <summary>
        /// Constructor for the RelayCommand
        /// </summary>
        /// <param name="execute"></param>
        public RelayCommand(Action<T> execute)
            : this(execute, null)
        {
        }

        /// <summary>
        /// Constructor for the RelayCommand
        /// </summary>
        /// <param name="execute"></param>
        /// <param name="canExecute"></param>
        public RelayCommand(Action<T> execute, Predicate<T> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }
        #endregion

        /// <summary>
        /// Determines whether the command can execute
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // A null predicate means the command is always enabled; a parameter that is not a T
            // makes the cast throw.
            return _canExecute == null || _canExecute((T)parameter);
        }

        /// <summary>
        /// Event to handle the can execute change
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Subscriptions go to CommandManager.RequerySuggested, so WPF re-checks CanExecute on
            // its own requery events rather than on a call from this class.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        
        /// <summary>
        /// Execute the RelayCommand
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // The parameter is cast to T without a check; a wrong type throws
            // InvalidCastException, and null fails only when T is a non-nullable value type.
            _execute((T)parameter);
        }
    }
}
