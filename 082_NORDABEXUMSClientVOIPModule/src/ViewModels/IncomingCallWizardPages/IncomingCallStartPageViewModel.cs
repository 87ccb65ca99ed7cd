/*
 * Drives the first page of the incoming-call wizard. It feeds the caller's number into a customer
 * location lookup, tracks the account the lookup selects, and decides whether the wizard may move
 * next or finish. The lookup's events update IsSearching, HasSearchedOnce and SearchAccount, and
 * those setters raise the navigation checks again because the checks read them. The verification
 * type read during initialization separates two paths: with NoVerification the page can only
 * finish, and otherwise it can only move next. Entering the page by a forward move resets the
 * search state, and leaving it copies the chosen account to the wizard's form model.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.VOIPModule.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common.Controls;
using NORDABEX.UMS.SDK.Common;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.VOIPModule.ViewModels.IncomingCallWizardPages
{
    public class IncomingCallStartPageViewModel: IncomingCallWizardPageViewModelBase
    {
        #region Fields

        private readonly CustomerLocationLookupViewModel _CustomerLocationLookupViewModel;
        private bool _HasSearchedOnce;
        private AccountViewModel _SearchAccount;
        private string _SearchPhoneNumber;
        /// <summary>
        /// Set from the phone configuration during initialization, and decides whether this page
        /// ends the wizard or leads to the next page.
        /// </summary>
        private NORDABEX.UMS.Shared.Models.VOIP.CustomerVerificationType VerificationType;
        private string _Script;
        /// <summary>
        /// A counter, like IsInitializing in the base class: a lookup start adds one and a lookup
        /// finish subtracts one, so IsSearching stays true until every started lookup has finished.
        /// </summary>
        private int _IsSearching;

        #endregion

        #region Properties

        public IncomingCallWizardViewModel FormModel
        {
            get { return base.FormModel as IncomingCallWizardViewModel; }
        }

        public CustomerLocationLookupViewModel CustomerLocationLookupViewModel
        {
            get { return this._CustomerLocationLookupViewModel; }
        }

        public bool HasSearchedOnce
        {
            get { return this._HasSearchedOnce; }
            private set
            {
                if (this._HasSearchedOnce == value) return;
                this._HasSearchedOnce = value;
                OnPropertyChanged(() => HasSearchedOnce);
                // IsFirstSearch depends on this value, so its change is raised as well.
                OnPropertyChanged(() => IsFirstSearch);
            }
        }

        public string SearchPhoneNumber
        {
            get { return this._SearchPhoneNumber; }
            private set
            {
                if (this._SearchPhoneNumber == value) return;
                this._SearchPhoneNumber = value;
                OnPropertyChanged(() => SearchPhoneNumber);
            }
        }

        public AccountViewModel SearchAccount
        {
            get { return this._SearchAccount; }
            private set
            {
                if (this._SearchAccount == value) return;
                this._SearchAccount = value;
                OnPropertyChanged(() => SearchAccount);
                // Both the move-next and finish checks require a non-null account, so both are
                // evaluated again whenever the account changes.
                RaiseCanMoveNextChanged();
                RaiseCanFinishChanged();
            }
        }

        public string Script
        {
            get { return this._Script; }
            private set
            {
                if (this._Script == value) return;
                this._Script = value;
                OnPropertyChanged(() => Script);
            }
        }

        public bool IsSearching
        {
            get { return this._IsSearching > 0; }
            private set
            {
                if (value) Interlocked.Increment(ref this._IsSearching);
                else Interlocked.Decrement(ref this._IsSearching);

                OnPropertyChanged(() => IsSearching);
                OnPropertyChanged(() => IsFirstSearch);
                RaiseCanMoveNextChanged();
                RaiseCanFinishChanged();
            }
        }

        /// <summary>
        /// True only while a lookup is running and no lookup has finished since the page was last
        /// entered by a forward move. For example, during the first search after activation it is
        /// true, and during any later search it is false.
        /// </summary>
        public bool IsFirstSearch
        {
            get { return IsSearching && !HasSearchedOnce; }
        }

        #endregion

        #region Constructors

        public IncomingCallStartPageViewModel()
        {
            Name = ResourceHolder.GetString("IncomingCallWizard.StartPage.Name");
            Description = ResourceHolder.GetString("IncomingCallWizard.StartPage.Description");

            this._CustomerLocationLookupViewModel = new CustomerLocationLookupViewModel();
            this._CustomerLocationLookupViewModel.SearchWildcard = ControlEnumerations.SearchWildcard.StartsWith;
            this._CustomerLocationLookupViewModel.OwnerForm = AccessManager.CUSIMDI;
            this._CustomerLocationLookupViewModel.NarrowingMultipleSearchResults += CustomerLocationLookupViewModel_NarrowingMultipleSearchResults;
            this._CustomerLocationLookupViewModel.RequestMessageDisplay += CustomerLocationLookupViewModel_RequestMessageDisplay;
            this._CustomerLocationLookupViewModel.SelectedAccountChanged += CustomerLocationLookupViewModel_SelectedAccountChanged;
            this._CustomerLocationLookupViewModel.AccountLookupStarted += CustomerLocationLookupViewModel_AccountLookupStarted;
            this._CustomerLocationLookupViewModel.AccountLookupFinished += CustomerLocationLookupViewModel_AccountLookupFinished;
        }

        #endregion

        #region Methods

        /// <summary>
        /// A selected account is wrapped in a new AccountViewModel. A null selection clears
        /// SearchAccount, which disables both next and finish.
        /// </summary>
        private void CustomerLocationLookupViewModel_SelectedAccountChanged(object sender, EventArgs e)
        {
            var Sender = sender as CustomerLocationLookupViewModel;
            if (Sender == null) return;

            var Account = Sender.SelectedAccount;
            if (Account != null)
            {
                this.SearchAccount = new AccountViewModel(Account);
            }
            else
            {
                this.SearchAccount = null;
            }
        }

        private void CustomerLocationLookupViewModel_AccountLookupStarted(object sender, AccountLookupCancelEventArgs e)
        {
            this.IsSearching = true;
            this.UseWaitCursor = true;
        }

        private void CustomerLocationLookupViewModel_AccountLookupFinished(object sender, AccountLookupEventArgs e)
        {
            this.UseWaitCursor = false;
            this.IsSearching = false;
            // Set after IsSearching drops, so IsFirstSearch turns false from this point on and
            // stays false for later lookups until the next forward activation.
            this.HasSearchedOnce = true;
        }

        private void CustomerLocationLookupViewModel_RequestMessageDisplay(object sender, HandledEventArgs<string> e)
        {
            // Handled becomes true when the page is disposed, its form is not active, or no lookup
            // has finished since activation. Only an active page that has completed a search
            // leaves it false.
            e.Handled = (IsDisposed || !IsFormActive || !this.HasSearchedOnce);
        }

        private void CustomerLocationLookupViewModel_NarrowingMultipleSearchResults(object sender, CancelEventArgs e)
        {
            // Cancels narrowing of multiple search results when the page is disposed or its form
            // is not active.
            e.Cancel = (IsDisposed || !IsFormActive);
        }

        protected override void InitializeCore(NORDABEX.UMS.Shared.Models.VOIP.VOIPConfiguration phoneConfiguration)
        {
            // Takes only the verification type and the script from the configuration. The base
            // Initialize calls this under its lock, with the wait cursor shown.
            this.VerificationType = phoneConfiguration.VerificationType;
            this.Script = phoneConfiguration.StartPageScript;
        }

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
            // The navigation checks read IsInitializing, so both are raised again after the base
            // class reports the change.
            RaiseCanMoveNextChanged();
            RaiseCanFinishChanged();
        }

        /// <summary>
        /// Next and Finish share the first three conditions and differ only on the verification
        /// type, so at most one of them can be enabled at a time.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return !this.IsInitializing
                && !this.IsSearching
                && this.SearchAccount != null
                && this.VerificationType != NORDABEX.UMS.Shared.Models.VOIP.CustomerVerificationType.NoVerification;
        }

        protected override bool GetCanMoveBackCore()
        {
            // This is the first page, so moving back is never allowed.
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            return !this.IsInitializing
                && !this.IsSearching
                && this.SearchAccount != null
                && this.VerificationType == NORDABEX.UMS.Shared.Models.VOIP.CustomerVerificationType.NoVerification;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            // Only a forward activation resets the search. Reaching the page any other way keeps
            // the previous account and number.
            if (Direction != MoveDirection.Next) return;

            this.HasSearchedOnce = false;
            this.SearchAccount = null;
            // Clearing the number first means SearchPhoneNumber raises a change even when the new
            // incoming number equals the old one.
            this.SearchPhoneNumber = null;

            var IncomingPhoneNumber = this.FormModel.IncomingPhoneNumber;
            this.SearchPhoneNumber = IncomingPhoneNumber;
            // The lookup receives the same incoming number that is shown as SearchPhoneNumber.
            this.CustomerLocationLookupViewModel.PhoneNumber = IncomingPhoneNumber;

            Script = "Start page script.";
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Close:
                    // On close, only a found account is copied, so closing without a selection
                    // leaves FormModel.Account unchanged. Moving next copies the account without a
                    // check, although next is only enabled when an account is set. Any other
                    // direction leaves the form model untouched.
                    if (SearchAccount != null)
                        FormModel.Account = this.SearchAccount;
                    break;
                case MoveDirection.Next:
                    FormModel.Account = this.SearchAccount;
                    break;
            }
        }

        #endregion
    }
}
