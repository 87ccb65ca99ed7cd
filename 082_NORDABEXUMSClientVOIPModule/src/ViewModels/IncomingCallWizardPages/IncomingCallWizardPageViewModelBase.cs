/*
 * Base class for incoming-call wizard pages that runs each page's setup from a phone configuration
 * under a lock, with a wait cursor shown and IsInitializing raised. Derived pages supply
 * InitializeCore and can extend OnIsInitializingChanged to refresh state that depends on
 * initialization.
 */
using System;
using System.Threading;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.VOIPModule.ViewModels.IncomingCallWizardPages;
using NORDABEX.UMS.Shared.Models.VOIP;

namespace NORDABEX.UMS.Client.VOIPModule.ViewModels.IncomingCallWizardPages
{
    public abstract class IncomingCallWizardPageViewModelBase: WizardPageViewModel
    {
        private int _IsInitializing;

        public bool IsInitializing
        {
            get { return this._IsInitializing > 0; }
            private set
            {
                if (value) Interlocked.Increment(ref this._IsInitializing);
                else Interlocked.Decrement(ref this._IsInitializing);

                // Overridable so derived pages can raise again any checks that read
                // IsInitializing, each time the count changes in either direction.
                OnIsInitializingChanged();
            }
        }

        #region Constructors
        protected readonly object InitializeLock = new object();

        public IncomingCallWizardPageViewModelBase()
            : base()
        {
        }

        #endregion

        internal void Initialize(VOIPConfiguration phoneConfiguration)
        {
            // A null configuration throws before the lock is taken or any state changes.
            if (null == phoneConfiguration) throw new ArgumentNullException("phoneConfiguration");

            lock(this.InitializeLock)
            {
                this.IsInitializing = true;
                this.UseWaitCursor = true;
                try
                {
                    InitializeCore(phoneConfiguration);
                }
                finally
                {
                    // Runs even if InitializeCore throws, so the wait cursor is cleared and the
                    // count returns to its earlier value. The exception still reaches the caller.
                    this.UseWaitCursor = false;
                    this.IsInitializing = false;
                }
            }
        }

        protected abstract void InitializeCore(VOIPConfiguration phoneConfiguration);

        protected virtual void OnIsInitializingChanged()
        {
            this.OnPropertyChanged(() => IsInitializing);
        }
    }
}
