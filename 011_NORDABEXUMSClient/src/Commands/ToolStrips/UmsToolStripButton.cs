/*
 * Binds a tool strip button to an ICommand: the button's Available state follows the command's
 * CanExecute result, its Checked state follows a toggle command's GetIsChecked, and a click runs
 * the command. The MenuCommand setter detaches handlers from the old command before storing the
 * new one and attaches them after. The attach and detach helpers subscribe through MenuCommand
 * itself, so that order must hold. An optional separator mirrors the button's availability. Errors
 * during a click go to a message box; errors while querying state are published, and the button
 * falls back to hidden and unchecked.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Commands.ToolStrips
{
    public abstract class UmsToolStripButton : NordabexToolStripButton, IToolStripSeparable
    {
        #region Fields

        /// <summary>
        /// Changed only through the MenuCommand setter, which keeps the CanExecuteChanged and
        /// GetIsCheckedChanged subscriptions in step with the stored command.
        /// </summary>
        private ICommand _MenuCommand;
        private ToolStripSeparator _Separator;

        #endregion

        #region Properties

        public ICommand MenuCommand
        {
            get
            {
                return _MenuCommand;
            }
            protected set
            {
                // Assigning the command already held returns early, so its handlers are never
                // subscribed twice.
                if (_MenuCommand == value)
                    return;

                if (_MenuCommand != null)
                    DetachCommand(_MenuCommand);

                // Must be stored between the two calls. DetachCommand unsubscribes through
                // MenuCommand while it still holds the old command, and AttachCommand subscribes
                // through it once it holds the new one.
                _MenuCommand = value;

                if (_MenuCommand != null)
                    AttachCommand(_MenuCommand);
            }
        }

        public ToolStripSeparator Separator
        {
            get
            {
                return _Separator;
            }
            protected set
            {
                if (_Separator == value)
                    return;

                if (_Separator != null)
                    DetachSeparator(_Separator);

                // AttachSeparator copies the button's current Available onto the new separator,
                // and CheckCanExecute keeps it in step after that. DetachSeparator only validates
                // its argument, so a replaced separator keeps its last availability.
                _Separator = value;

                if (_Separator != null)
                    AttachSeparator(_Separator);
            }
        }

        #endregion

        #region Constructors & Destructor

        protected UmsToolStripButton()
        {
            Click += this_Click;
        }

        #endregion

        #region Event Handlers

        private void this_Click(object sender, EventArgs e)
        {
            // Clicks that arrive after disposal, or while no command is set, are ignored.
            if (IsDisposed)
                return;

            if (MenuCommand == null)
                return;

            try
            {
                MenuCommand.Execute();
            }
            catch (TargetInvocationException ex)
            {
                Exception exception;

                // A TargetInvocationException is unwrapped to its inner exception when there is
                // one, so the message describes the underlying error.
                if (ex.InnerException != null)
                    exception = ex.InnerException;
                else
                    exception = ex;

                // Each message box is owned by AccessManager.CUSIMDI and uses its Text as the
                // caption; only the general case passes ErrorType.Exception to CustomMessage.Get.
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(exception), AccessManager.CUSIMDI.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex), AccessManager.CUSIMDI.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.Exception), AccessManager.CUSIMDI.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Command_CanExecute(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;

            // The sender is the command raising CanExecuteChanged; any other sender casts to null,
            // and CheckCanExecute then does nothing.
            CheckCanExecute(sender as ICommand);
        }

        private void ToggleCommand_GetIsChecked(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;

            CheckChecked(sender as IToggleCommand);
        }

        #endregion

        #region Methods

        private void AttachCommand(ICommand Command)
        {
            if (Command == null)
                throw new ArgumentNullException("Command");

            // Evaluates availability at once, so the button's state is correct before any change
            // event is raised.
            CheckCanExecute(Command);
            MenuCommand.CanExecuteChanged += Command_CanExecute;

            var toggleCommand = Command as IToggleCommand;

            if (toggleCommand != null)
            {
                CheckChecked(toggleCommand);
                toggleCommand.GetIsCheckedChanged += ToggleCommand_GetIsChecked;
            }
        }

        private void DetachCommand(ICommand Command)
        {
            if (Command == null)
                throw new ArgumentNullException("Command");

            MenuCommand.CanExecuteChanged -= Command_CanExecute;

            var toggleCommand = Command as IToggleCommand;

            if (toggleCommand != null)
                toggleCommand.GetIsCheckedChanged -= ToggleCommand_GetIsChecked;
        }

        private void CheckCanExecute(ICommand Command)
        {
            if (Command == null)
                return;

            // Starts false, so any exception from CanExecute is published and then leaves the
            // button and its separator unavailable.
            var available = false;

            try
            {
                available = Command.CanExecute();
            }
            catch (TargetInvocationException ex)
            {
                Exception exception;

                if (ex.InnerException != null)
                    exception = ex.InnerException;
                else
                    exception = ex;

                Publisher.Publish(exception);
            }
            catch (FacadeException ex)
            {
                Publisher.Publish(ex);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }

            // The separator follows the button, so a hidden button leaves no stray divider.
            Available = available;

            if (Separator != null)
                Separator.Available = available;
        }

        private void CheckChecked(IToggleCommand ToggleCommand)
        {
            if (ToggleCommand == null)
                return;

            // Stays false when GetIsChecked throws, so a failing toggle command shows as
            // unchecked.
            var @checked = false;

            try
            {
                @checked = ToggleCommand.GetIsChecked();
            }
            catch (TargetInvocationException ex)
            {
                Exception exception;

                if (ex.InnerException != null)
                    exception = ex.InnerException;
                else
                    exception = ex;

                Publisher.Publish(exception);
            }
            catch (FacadeException ex)
            {
                Publisher.Publish(ex);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }

            Checked = @checked;
        }

        private void AttachSeparator(ToolStripSeparator Separator)
        {
            if (Separator == null)
                throw new ArgumentNullException("Separator");

            Separator.Available = Available;
        }

        private void DetachSeparator(ToolStripSeparator Separator)
        {
            if (Separator == null)
                throw new ArgumentNullException("Separator");
        }

        protected override void Dispose(bool disposing)
        {
            // Assigning null runs the setters, which unsubscribe from the command's events so the
            // command no longer holds this button. The IsDisposed test keeps this from running
            // twice.
            if (disposing && !IsDisposed)
            {
                if (MenuCommand != null) MenuCommand = null;
                if (Separator != null) Separator = null;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
