/*
 * View model for the wizard's verification page. Each time the page is entered moving forward, it
 * copies the account and phone number from the wizard's form model and starts a background thread.
 * That thread loads the account's customer verifications from the remote VOIP module into a
 * filterable binding list. A GUID token guards the load: every forward activation issues a new
 * one, moving back clears it, and the worker checks it before starting and again after the remote
 * call, so a superseded load adds nothing to the list. Finish depends on IsInitializing,
 * CustomerAccount, IsRefreshingVerification and IsVerified; Next is never allowed.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.VOIPModule.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.VOIP;

namespace NORDABEX.UMS.Client.VOIPModule.ViewModels.IncomingCallWizardPages
{
    public class IncomingWizardVerifyPageViewModel : IncomingCallWizardPageViewModelBase
    {
        #region Fields

        /// <summary>
        /// Serializes refresh workers so only one loads at a time; a queued worker re-checks the
        /// token once it gets the lock.
        /// </summary>
        readonly object RefreshVerificationLock = new object();
        BindingListFilterConditionsViewModel<CustomerVerification> _CustomerVerificationFilterConditions;
        bool _IsVerified;
        AccountViewModel _CustomerAccount;
        string _IncomingPhoneNumber;
        CustomerVerificationType VerificationType;
        string _Script;
        /// <summary>
        /// Counter behind IsRefreshingVerification, changed with Interlocked so overlapping
        /// refreshes are counted rather than overwriting one flag.
        /// </summary>
        Int32 _IsRefreshingVerification;
        /// <summary>
        /// Token of the refresh whose results are still wanted; Guid.Empty means none.
        /// </summary>
        Guid ActiveRefreshIdentifier;

        #endregion

        #region Properties

        /// <summary>
        /// Hides the base FormModel with a typed view; null if the form model is of another type.
        /// </summary>
        public IncomingCallWizardViewModel FormModel => base.FormModel as IncomingCallWizardViewModel;

        public BindingListFilterConditionsViewModel<CustomerVerification> CustomerVerificationFilterConditions => _CustomerVerificationFilterConditions;

        public bool IsVerified
        {
            get { return _IsVerified; }
            set
            {
                if (_IsVerified == value) return;
                _IsVerified = value;
                OnPropertyChanged(() => IsVerified);
                // CanFinish depends on IsVerified, so the wizard must re-query it.
                RaiseCanFinishChanged();
            }
        }

        public AccountViewModel CustomerAccount
        {
            get { return _CustomerAccount; }
            private set
            {
                if (_CustomerAccount == value) return;
                _CustomerAccount = value;
                OnPropertyChanged(() => CustomerAccount);
                RaiseCanFinishChanged();
            }
        }

        public string IncomingPhoneNumber
        {
            get { return _IncomingPhoneNumber; }
            internal set
            {
                if (_IncomingPhoneNumber == value) return;
                _IncomingPhoneNumber = value;
                OnPropertyChanged(() => IncomingPhoneNumber);
            }
        }

        public string Script
        {
            get { return _Script; }
            private set
            {
                if (_Script == value) return;
                _Script = value;
                OnPropertyChanged(() => Script);
            }
        }

        public bool IsRefreshingVerification
        {
            // True while at least one refresh is running; e.g. true, true, false leaves the
            // counter at 1 and the property still true.
            get { return _IsRefreshingVerification > 0; }
            set
            {
                if (value) Interlocked.Increment(ref _IsRefreshingVerification);
                else Interlocked.Decrement(ref _IsRefreshingVerification);

                OnPropertyChanged(() => IsRefreshingVerification);
                RaiseCanFinishChanged();
            }
        } 

        #endregion

        #region Constructors

        public IncomingWizardVerifyPageViewModel()
        {
            Name = ResourceHolder.GetString("IncomingCallWizard.VerifyPage.Name");
            Description = ResourceHolder.GetString("IncomingCallWizard.VerifyPage.Description");
            _CustomerVerificationFilterConditions = new BindingListFilterConditionsViewModel<CustomerVerification>();
        }

        #endregion

        #region IViewModelBase Members

        protected override void InitializeCore(VOIPConfiguration phoneConfiguration)
        {
            // Stores the verification type later passed to the remote query, plus the script shown
            // on the page.
            VerificationType = phoneConfiguration.VerificationType;
            Script = phoneConfiguration.VerifyPageScript;
        } 

        #endregion

        #region WizardPageViewModel Members

        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
            // Finish is blocked while initializing, so its state is refreshed whenever
            // IsInitializing changes.
            RaiseCanFinishChanged();
        }

        protected override bool GetCanMoveNextCore()
        {
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            // Example: the account is loaded and no refresh is running, but IsVerified is false,
            // so Finish stays disabled.
            return !IsInitializing && CustomerAccount != null && !IsRefreshingVerification && IsVerified;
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
            if (Direction == MoveDirection.Next)
            {
                // Resetting to null and empty first makes the setters below raise change
                // notifications even when the form model holds the same account and number as
                // before.
                IsVerified = false;
                CustomerAccount = null;
                IncomingPhoneNumber = string.Empty;

                CustomerAccount = FormModel.Account;
                IncomingPhoneNumber = FormModel.IncomingPhoneNumber;

                var NewRefreshIdentifier = Guid.NewGuid();
                // The token is stored before the thread starts so the new worker finds it active.
                ActiveRefreshIdentifier = NewRefreshIdentifier;
                RefreshVerification(NewRefreshIdentifier);
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            // Only leaving backward cancels: clearing the token makes any queued or running worker
            // stop at its next check.
            if (Direction != MoveDirection.Back) return;

            ActiveRefreshIdentifier = Guid.Empty;
            IsVerified = false;
        } 

        #endregion

        #region Methods

        private void RefreshVerification(Guid refreshIdentifier)
        {
            // Background thread, so RefreshVerification returns at once and the thread does not
            // keep the process alive.
            var refreshThread = new Thread(RefreshVerificationCore) {IsBackground = true};
            refreshThread.Start(refreshIdentifier);
        }

        private void RefreshVerificationCore(object state)
        {
            var refreshIdentifier = (Guid) state;

            lock (RefreshVerificationLock)
            {
                // A stale request returns before touching the counter or the list.
                if (ActiveRefreshIdentifier != refreshIdentifier) return;

                IsRefreshingVerification = true;
                // The finally block undoes the counter increment on every exit, including the
                // early return when there is no account.
                try
                {
                    var currentAccount = CustomerAccount;
                    if (currentAccount == null) return;

                    try
                    {
                        // The old rows are removed before fetching, so the list is empty while
                        // loading and stays empty if the request is superseded.
                        CustomerVerificationFilterConditions.ClearItems();
                        ModelCollection<CustomerVerification> verifications;

                        // The remote call runs under the base class's InitializeLock, so it never
                        // overlaps code holding that lock.
                        lock (InitializeLock)
                        {
                            verifications = RemoteObjects.Invoke<IVOIPModule, ModelCollection<CustomerVerification>>(x =>
                                x.GetCustomerVerification(VerificationType, currentAccount.Model));
                        }

                        // Re-checked after the remote call because the user may have moved back or
                        // re-entered the page while it ran.
                        if (ActiveRefreshIdentifier != refreshIdentifier) return;

                        // Adds are batched under DeferUpdate; ApplyFilter then rebuilds the
                        // visible rows from AllItems.
                        using (CustomerVerificationFilterConditions.DeferUpdate())
                            CustomerVerificationFilterConditions.AllItems.AddRange(verifications);

                        CustomerVerificationFilterConditions.ApplyFilter();
                    }
                    catch (FacadeException exception)
                    {
                        this.ShowMessageBox(Owner, CustomMessage.Get(exception), Name);
                    }
                    catch (Exception exception)
                    {
                        this.ShowMessageBox(Owner, CustomMessage.Get(exception, ErrorType.ClientException), Name);
                    }
                }
                finally
                {
                    IsRefreshingVerification = false;
                }
            }
        } 

        #endregion
    }
}
