/*
 * Abstract base for the software-update admin pages. It supplies the shared-settings reference,
 * change-notified save, reset and blocking flags, and the page events that the page interface
 * declares. Each derived page names its own resource keys and may override the commands, flags and
 * events.
 */
using System;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels
{
    public abstract class SoftwareUpdatePageViewModelBase : ViewModelBase, ISoftwareUpdatePageViewModel
    {

        #region UI Level API

        /// <summary>
        /// Derived pages return resource keys here, not display text.
        /// </summary>
        public abstract string PageDisplayNameResourceName { get; }
        public abstract string PageHeaderLabelResourceName { get; }

        /// <summary>
        /// The shared settings this page was built with. A refresh builds new settings and new pages, so the page's
        /// view binds to these through its data context and shows the refreshed ones.
        /// </summary>
        public SoftwareUpdateSharedSettingsViewModel SharedSettings { get; } = SoftwareUpdateSharedSettingsViewModel.Instance;

        /// <summary>
        /// Only this class can assign the flag, and the setter raises a change notification only
        /// when the value differs; derived pages may override the getter instead.
        /// </summary>
        public virtual bool CanSave
        {
            get => _canSave;
            private set
            {
                if (_canSave == value)
                    return;

                _canSave = value;
                OnPropertyChanged(nameof(CanSave));
            }
        }

        public virtual bool CanResetChanges
        {
            get => _canResetChanges;
            private set {
                if (_canResetChanges == value)
                    return;

                _canResetChanges = value;
                OnPropertyChanged(nameof(CanResetChanges));
            }
        }

        /// <summary>
        /// Null by default, so a page without save or reset exposes no command for them.
        /// </summary>
        public virtual ICommand PageSaveCommand => null;
        public virtual ICommand PageResetChangesCommand => null;

        /// <summary>
        /// Unlike CanSave, this setter raises a notification on every assignment, even when the
        /// value is unchanged; derived pages set it around background work to mark the page as
        /// busy.
        /// </summary>
        public virtual bool IsBlocking
        {
            get => _isBlocking;
            set
            {
                _isBlocking = value;
                OnPropertyChanged(nameof(IsBlocking));
            }
        }
        #endregion

        #region Events

        #region ISoftwareUpdatePageViewModel
        /// <summary>
        /// The events are virtual so a derived page can override one; UpdateStatusViewModel does
        /// this for TriggerHistoryCreation.
        /// </summary>
        public virtual event EventHandler RequiresRefresh;

        public virtual event EventHandler PageRequestsResetAndFocus;

        public virtual event EventHandler<SDK.Common.EventArgs<SoftwareUpdateOperation>> TriggerHistoryCreation;
        #endregion

        #endregion

        /// <summary>
        /// Plain auto-property that raises no change notification.
        /// </summary>
        public virtual bool PageRequestsMenuHighlight { get; set; }

        #region Backing Fields

        private bool _isBlocking;
        private bool _canSave;
        private bool _canResetChanges;
        #endregion
    }
}
