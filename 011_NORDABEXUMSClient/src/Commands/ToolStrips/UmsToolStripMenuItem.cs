/*
 * Gives a menu item the same command binding as the tool strip button: availability from
 * CanExecute, check mark from a toggle command, click to execute, and a separator that mirrors
 * availability. The item also manages drop-down children. Adding, inserting or removing a child
 * subscribes to or unsubscribes from its AvailableChanged event. It places or removes the child's
 * own separator when the child is a UmsToolStripMenuItem, then calls a virtual hook. Subclasses
 * extend behaviour through these hooks; here only the added hook does work, applying the menu
 * strip font setting.
 */
using System;
using System.Linq;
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
    public abstract class UmsToolStripMenuItem : NordabexToolStripMenuItem, IToolStripSeparable
    {
        #region Fields


        /// <summary>
        /// Changed only through the MenuCommand setter, which owns subscribing and unsubscribing
        /// this item's handlers.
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
                // An early return on the same command prevents a duplicate subscription.
                if (_MenuCommand == value)
                    return;

                if (_MenuCommand != null)
                    DetachCommand(_MenuCommand);

                // Set between DetachCommand and AttachCommand because both helpers work through
                // MenuCommand rather than their argument. Detach needs the old value, attach the
                // new one.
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

                _Separator = value;

                // A new separator takes the item's current Available; DetachSeparator changes
                // nothing on the separator being replaced.
                if (_Separator != null)
                    AttachSeparator(_Separator);
            }
        }

        public bool HasAvailableDropDownItems
        {
            get
            {
                // False with no children at all. Otherwise true as soon as one child is Available
                // or Visible; for example, three children with both flags false give false.
                if (!HasDropDownItems) return false;

                return DropDownItems.Cast<ToolStripItem>().Any(o => o.Available || o.Visible);
            }
        }

        #endregion

        #region Constructors & Destructor


        protected UmsToolStripMenuItem()
        {
            Click += this_Click;
        }

        #endregion

        #region Event Handlers

        private void this_Click(object sender, EventArgs e)
        {
            // Ignores clicks after disposal or while no command is bound.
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

                // Shows the inner exception of a TargetInvocationException when present, so the
                // user sees the underlying error rather than the invocation wrapper.
                if (ex.InnerException != null)
                    exception = ex.InnerException;
                else
                    exception = ex;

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

            // A sender that is not an ICommand casts to null, which CheckCanExecute ignores.
            CheckCanExecute(sender as ICommand);
        }

        private void ToggleCommand_GetIsChecked(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;

            CheckChecked(sender as IToggleCommand);
        }

        private void DropDownItem_AvailableChanged(object sender, EventArgs e)
        {
            // Senders that are not tool strip items are dropped; the rest go to
            // OnDropDownItemAvailableChanged, which is empty here.
            var toolStripItem = sender as ToolStripItem;

            if (toolStripItem == null)
                return;

            OnDropDownItemAvailableChanged(toolStripItem);
        }

        #endregion

        #region Methods

        public void AddDropDownItem(ToolStripItem toolStripItem)
        {
            // Defaults to placing the child's separator before it.
            AddDropDownItem(toolStripItem, true);
        }

        public void AddDropDownItem(ToolStripItem toolStripItem, bool placeSeparatorBeforeItem)
        {
            if (toolStripItem == null)
                throw new ArgumentNullException("toolStripItem");

            // Subscribes to AvailableChanged before the child is added, so availability changes
            // are seen from the moment it joins the list.
            AttachDropDownItem(toolStripItem);

            var umsToolStripItem = toolStripItem as UmsToolStripMenuItem;

            // Only UmsToolStripMenuItem children carry a Separator; any other item is added alone.
            // The resulting order is separator then item when placeSeparatorBeforeItem is true,
            // item then separator otherwise.
            if (placeSeparatorBeforeItem && umsToolStripItem != null && umsToolStripItem.Separator != null)
                DropDownItems.Add(umsToolStripItem.Separator);

            DropDownItems.Add(toolStripItem);

            if (!placeSeparatorBeforeItem && umsToolStripItem != null && umsToolStripItem.Separator != null)
                DropDownItems.Add(umsToolStripItem.Separator);

            OnDropDownItemAdded(toolStripItem);
        }

        public void InsertDropDownItem(ToolStripItem toolStripItem, int index)
        {
            InsertDropDownItem(toolStripItem, true, index);
        }

        public void InsertDropDownItem(ToolStripItem toolStripItem, bool placeSeparatorBeforeItem, int index)
        {
            if (toolStripItem == null)
                throw new ArgumentNullException("toolStripItem");

            AttachDropDownItem(toolStripItem);

            // Both inserts use the same index, so the later insert pushes the earlier one down.
            // With index 2 and the separator after, the separator goes to 2, then the item takes 2
            // and the separator moves to 3.
            if (!placeSeparatorBeforeItem)
            {
                var umsToolStripItem = toolStripItem as UmsToolStripMenuItem;

                if (umsToolStripItem != null && umsToolStripItem.Separator != null)
                    DropDownItems.Insert(index, umsToolStripItem.Separator);
            }

            DropDownItems.Insert(index, toolStripItem);

            // With the separator before, the item goes in at index first and the separator is then
            // inserted at the same index. With index 2 the separator ends at 2 and the item at 3.
            if (placeSeparatorBeforeItem)
            {
                var umsToolStripItem = toolStripItem as UmsToolStripMenuItem;

                if (umsToolStripItem != null && umsToolStripItem.Separator != null)
                    DropDownItems.Insert(index, umsToolStripItem.Separator);
            }

            OnDropDownItemAdded(toolStripItem);
        }

        public void RemoveDropDownItem(ToolStripItem toolStripItem)
        {
            if (toolStripItem == null)
                throw new ArgumentNullException("toolStripItem");

            // Unsubscribes first, then removes the child's separator whichever side it was placed
            // on, then the child itself.
            DetachDropDownItem(toolStripItem);

            var umsToolStripItem = toolStripItem as UmsToolStripMenuItem;

            if (umsToolStripItem != null && umsToolStripItem.Separator != null)
                DropDownItems.Remove(umsToolStripItem.Separator);

            DropDownItems.Remove(toolStripItem);

            OnDropDownItemRemoved(toolStripItem);
        }

        private void AttachCommand(ICommand Command)
        {
            if (Command == null)
                throw new ArgumentNullException("Command");

            CheckCanExecute(Command);
            // Availability is set before subscribing, so the item is correct even if
            // CanExecuteChanged is never raised.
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

            // Runs while MenuCommand still refers to the command being replaced, so this removes
            // the handler from the right object.
            MenuCommand.CanExecuteChanged -= Command_CanExecute;

            var toggleCommand = Command as IToggleCommand;

            if (toggleCommand != null)
                toggleCommand.GetIsCheckedChanged -= ToggleCommand_GetIsChecked;
        }

        private void CheckCanExecute(ICommand Command)
        {
            if (Command == null)
                return;

            // A CanExecute that throws leaves this false after publishing, which hides the item
            // and its separator.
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

            // The separator is hidden together with its item, so dropdowns show no orphaned
            // dividers.
            Available = available;

            if (Separator != null)
                Separator.Available = available;
        }

        private void CheckChecked(IToggleCommand ToggleCommand)
        {
            if (ToggleCommand == null)
                return;

            // A GetIsChecked that throws leaves the item unchecked.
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

            // Syncs the separator to the item's availability at the moment it is attached.
            Separator.Available = Available;
        }

        private void DetachSeparator(ToolStripSeparator Separator)
        {
            if (Separator == null)
                throw new ArgumentNullException("Separator");
        }

        /// <summary>
        /// An override that does not call base leaves the child without the AvailableChanged
        /// subscription, so OnDropDownItemAvailableChanged is never raised for it.
        /// </summary>
        protected virtual void AttachDropDownItem(ToolStripItem toolStripItem)
        {
            if (toolStripItem == null)
                throw new ArgumentNullException("toolStripItem");

            toolStripItem.AvailableChanged += DropDownItem_AvailableChanged;
        }

        protected virtual void DetachDropDownItem(ToolStripItem toolStripItem)
        {
            if (toolStripItem == null)
                throw new ArgumentNullException("toolStripItem");

            // Called by RemoveDropDownItem before the child leaves the list, so a removed child no
            // longer notifies this item.
            toolStripItem.AvailableChanged -= DropDownItem_AvailableChanged;
        }

        protected virtual void OnDropDownItemAdded(ToolStripItem toolStripItem)
        {
            // Runs for every child added through AddDropDownItem or InsertDropDownItem, after the
            // child and its separator are in DropDownItems.
            NordabexMenuStrip.SetItemVistaFont(toolStripItem, false);
        }

        /// <summary>
        /// Empty hook called after a child and its separator are removed; subclasses override it to
        /// react.
        /// </summary>
        protected virtual void OnDropDownItemRemoved(ToolStripItem toolStripItem)
        {
        }

        /// <summary>
        /// Empty hook called whenever a subscribed child's Available changes.
        /// </summary>
        protected virtual void OnDropDownItemAvailableChanged(ToolStripItem toolStripItem)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !IsDisposed)
            {
                // Assigning null runs the setters, which detach from the command's events so the
                // command stops holding this disposed item.
                if (MenuCommand != null) MenuCommand = null;
                if (Separator != null) Separator = null;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
