/*
 * Wraps an event for display and adds two abilities: running the application command tied to the
 * event's menu item, and asking to view the event's attachments. IsDisplayed is true only when the
 * base value is true and IsShowable is true. The attachment command is available only when the
 * event has attachments and no RequestingViewAttachment handler cancels; executing it checks this
 * again and then raises RequestViewAttachment.
 */
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.UI
{
    public class UIEventViewModel : EventViewModel
    {
        #region Variables

        bool _IsNotifying;

        bool _IsShowable;

        #endregion
        #region Commands

        readonly ICommand _MenuCommand;

        readonly DelegateCommand _RequestViewAttachmentCommand;

        #endregion

        #region Properties

        public ICommand MenuCommand { get { return _MenuCommand; } }

        /// <summary>
        /// Starts true; a change also raises IsDisplayed, because that property depends on this
        /// one.
        /// </summary>
        public bool IsShowable
        {
            get { return _IsShowable; }
            set
            {
                if (_IsShowable == value)
                    return;

                _IsShowable = value;
                OnPropertyChanged(() => IsShowable);
                OnPropertyChanged(() => IsDisplayed);
            }
        }

        public override bool IsDisplayed
        {
            get { return base.IsDisplayed && IsShowable; }
            // Setting writes only the base flag, so reading it back can still give false while
            // IsShowable is false.
            set { base.IsDisplayed = value; }
        }
        
public bool IsNotifying
        {
            get { return _IsNotifying; }
            // Only code in this assembly can change it; a real change is announced, and assigning
            // the current value is not.
            internal set
            {
                if (_IsNotifying == value)
                    return;

                _IsNotifying = value;
                OnPropertyChanged(() => IsNotifying);
            }
        }

        public ICommand RequestViewAttachmentCommand { get { return _RequestViewAttachmentCommand; } }

        #endregion

        #region Events

        public event EventHandler RequestViewAttachment;
        public event CancelEventHandler RequestingViewAttachment;

        #endregion

        #region Constructors

        public UIEventViewModel(Event Event)
            : base(Event)
        {
            // A command is looked up only when the event has a linked menu item with a positive
            // id. Otherwise, or if no command matches the entry type, MenuCommand stays null.
            if (Model.MenuItem != null && Model.MenuItem.MenuItemID > 0)
            {
                var command = UmsCommands.Instance.FindCommand(Model.MenuItem.MenuItemEntryType);
                if (command != null)
                    _MenuCommand = command;
            }

            _RequestViewAttachmentCommand = new DelegateCommand(DoRequestViewAttachmentCommand, CanDoRequestViewAttachmentCommand);
            _IsShowable = true;
        }

        #endregion

        #region Functions

        void DoRequestViewAttachmentCommand()
        {
            if (CanDoRequestViewAttachmentCommand() == false)
                return;

            Events.RaiseEvent(this, RequestViewAttachment);
        }

        /// <summary>
        /// Raises RequestingViewAttachment each time it is called, so its handlers run on every
        /// availability check as well as just before execution.
        /// </summary>
        bool CanDoRequestViewAttachmentCommand()
        {
            return HasAttachments && (Events.RaiseCancelEvent(this, RequestingViewAttachment).Cancel == false);
        }

        #endregion
    }
}
