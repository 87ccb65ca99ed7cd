/*
 * Wraps an ICommand so a menu entry can be bound and run as a command itself. It forwards
 * CanExecute to the wrapped command, relays its CanExecuteChanged both as a property change and as
 * its own event, and raises Executed after each run the wrapped command allowed.
 */
using System;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels.UI;
using NORDABEX.UMS.Shared.Models.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
    /// <summary>
    /// A command bound to a MenuItemEntry object.
    /// </summary>
    public class MenuItemCommandViewModel : MenuItemEntryViewModel, ICommand
    {
        #region Fields

        private readonly ICommand Command;

        #endregion

        #region Properties

        public bool CanExecute { get { return Command.CanExecute(); } }

        #endregion

        #region Events

        public event EventHandler Executed;

        #endregion

        #region Constructor

        internal MenuItemCommandViewModel(MenuItemEntry entry, ICommand command) : base(entry)
        {
            if (command == null) throw new ArgumentNullException("command");
            Command = command;
            // Subscribed here and removed in OnDispose, so the wrapped command stops calling this
            // view model once it is disposed.
            Command.CanExecuteChanged += _Command_CanExecuteChanged;
        }

        #endregion

        void _Command_CanExecuteChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => CanExecute);
            Events.RaiseEvent(this, CanExecuteChanged);
        }

        #region Overridden Methods

        protected override void OnDispose()
        {
            Command.CanExecuteChanged -= _Command_CanExecuteChanged;
            base.OnDispose();
        }

        #endregion

        #region ICommand Members

        /// <summary>
        /// Ignores the parameter and asks the wrapped command without one.
        /// </summary>
        bool ICommand.CanExecute(object parameter)
        {
            return Command.CanExecute();
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // Executed is raised only when the wrapped command accepted the parameter and ran.
            if (!Command.CanExecute(parameter)) return;
            Command.Execute(parameter);
            Events.RaiseEvent(this, Executed);
        }

        #endregion
    }
}
