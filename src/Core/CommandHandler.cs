/*
 * Wraps a delegate as a WPF ICommand. Execute hands the command parameter straight to the stored
 * action. CanExecute ignores its parameter and returns the flag fixed at construction.
 */
using System;
using System.Windows.Input;

namespace ProveConnect.Core
{
    public class CommandHandler : ICommand
    {
        #region Private Fields

        private Action<object> _action;
        private bool _canExecute;

        #endregion
        #region Constructor

        public CommandHandler(Action<object> action, bool canExecute)
        {
            _action = action;
            _canExecute = canExecute;
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// The flag is never reassigned, so availability stays as it was when the handler was
        /// built.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return _canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            _action(parameter);
        }
        #endregion

    }
}
