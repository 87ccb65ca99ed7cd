/*
 * Wraps another ICommand as a Freezable so it can be declared and bound in XAML, and forwards
 * Execute and CanExecute to the bound Command. When CommandParameter is data-bound, its value
 * replaces the parameter the caller passes. Otherwise the caller's parameter goes through
 * unchanged. The property-changed callback moves this wrapper's CanExecuteChanged subscription
 * from the old command to the new one, so the wrapped command's notifications are raised again as
 * this object's own event.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation
{
    public class CommandReference : Freezable, ICommand
    {
        #region Constructors

        public CommandReference()
        {

        }

        #endregion

        #region Properties

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        #endregion

        #region Public Methods

        public void Execute(object parameter)
        {
            // The property is read once so the null check and the call use the same command
            // instance.
            var cmd = this.Command;

            if (cmd == null)
            {
                return;
            }

            cmd.Execute(this.GetCommandParameterValue(parameter));
        }

        public bool CanExecute(object parameter)
        {
            var cmd = this.Command;

            if (cmd == null)
            {
                // With no command set, consumers see the command as unavailable.
                return false;
            }

            return cmd.CanExecute(this.GetCommandParameterValue(parameter));
        }

        #endregion

        #region Protected Methods

        [System.Diagnostics.DebuggerStepThrough]
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning needs a fresh instance of the concrete type, and the base class
            // then copies the property values onto it.
            return new CommandReference();
        }

        #endregion

        #region Private Methods

        [System.Diagnostics.DebuggerStepThrough]
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var commandReference = d as CommandReference;

            if (commandReference == null)
            {
                return;
            }

            // The old command is unsubscribed first so that a replaced command no longer raises
            // this wrapper's event.
            if (e.OldValue is ICommand oldCommand)
            {
                oldCommand.CanExecuteChanged -= commandReference.OnCommandCanExecuteChanged;
            }

            if (e.NewValue is ICommand newCommand)
            {
                newCommand.CanExecuteChanged += commandReference.OnCommandCanExecuteChanged;
            }
        }

        private void OnCommandCanExecuteChanged(object sender, EventArgs e)
        {
            this.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Returns either the CommandParameter DP value or the parameter passed in
        /// </summary>
        /// <param name="parameter">The alternate value to return if the CommandParameterProperty is not set</param>
        /// <returns>The DP value if its set, otherwise the param value</returns>
        object GetCommandParameterValue(object parameter)
        {
            // Only a binding on CommandParameter counts. A value set directly without a binding is
            // ignored, and the caller's parameter is used. For example, with no binding,
            // Execute(5) passes 5 to the wrapped command.
            if (!BindingOperations.IsDataBound(this, CommandParameterProperty))
            {
                return parameter;
            }

            return this.CommandParameter;
        }

        #endregion

        #region Public Events

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Dependency Properties

        /// <summary>
        /// A change runs OnCommandChanged, which rewires the CanExecuteChanged subscription.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(CommandReference), new PropertyMetadata(OnCommandChanged));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(CommandReference), new PropertyMetadata(OnCommandChanged));

        #endregion

        internal void RaiseCanExecuteChanged()
        {
            Events.RaiseEvent(this, CanExecuteChanged);
        }
    }
}
