/*
 * Provides a single shared instance that owns the events, tasks and quick-launch view models of
 * the user information pane and drives their one-time loading. InitializeAsync starts a background
 * thread that refreshes events, then starts the events refresh timer even if that refresh failed,
 * then refreshes tasks and initializes quick launch. Any exception from that sequence is shown in
 * a message box. Owner form and window assignments are forwarded to all three children, and
 * disposing the pane disposes them. A second initialization is rejected.
 */
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
    public class UserInformationPaneViewModel
        : NORDABEX.UMS.Client.ViewModels.FormViewModelBase
    {
        private static readonly UserInformationPaneViewModel _Instance = new UserInformationPaneViewModel();
        private readonly UserEventsViewModel _UserEventsViewModel;
        private readonly UserTasksViewModel _UserTasksViewModel;
        private readonly QuickLaunchViewModel _QuickLaunchViewModel;

        /// <summary>
        /// An explicit static constructor, even an empty one, stops the type being marked
        /// beforefieldinit, so _Instance is created on first use of the class.
        /// </summary>
        static UserInformationPaneViewModel()
        {
        }
        public static UserInformationPaneViewModel Instance
        {
            get { return _Instance; }
        }
        public UserEventsViewModel UserEventsViewModel
        {
            get { return _UserEventsViewModel; }
        }
        public UserTasksViewModel UserTasksViewModel
        {
            get { return _UserTasksViewModel; }
        }
        public QuickLaunchViewModel QuickLaunchViewModel
        {
            get { return _QuickLaunchViewModel; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this form is initializing.
        /// </summary>
        public bool IsInitializing
        {
            // Backed by a counter changed with Interlocked, so it stays true while at least one
            // initialization is running; each set to true must be paired with a set to false.
            get { return _IsInitializing > 0; }
            private set
            {
                if (value) System.Threading.Interlocked.Increment(ref _IsInitializing);
                else System.Threading.Interlocked.Decrement(ref _IsInitializing);
                this.OnPropertyChanged(() => IsInitializing);
            }
        }
        int _IsInitializing;

        /// <summary>
        /// Gets or sets a value indicating whether this form is initialized.
        /// </summary>
        public bool IsInitialized
        {
            get { return _IsInitialized; }
            private set
            {
                if (_IsInitialized == value) return;
                _IsInitialized = value;
                this.OnPropertyChanged(() => IsInitialized);
            }
        }
        bool _IsInitialized;

        public override System.Windows.Forms.IWin32Window OwnerForm
        {
            get { return base.OwnerForm; }
            set
            {
                base.OwnerForm = value;
                this.UserEventsViewModel.OwnerForm = value;
                this.UserTasksViewModel.OwnerForm = value;
                ((NORDABEX.UMS.Client.ViewModels.FormViewModelBase)this.QuickLaunchViewModel).OwnerForm = value;
            }
        }
        public override System.Windows.Window OwnerWindow
        {
            get { return base.OwnerWindow; }
            set
            {
                base.OwnerWindow = value;
                this.UserEventsViewModel.OwnerWindow = value;
                this.UserTasksViewModel.OwnerWindow = value;
                ((NORDABEX.UMS.Client.ViewModels.FormViewModelBase)this.QuickLaunchViewModel).OwnerWindow = value;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to reach the pane; the three children are created
        /// here and never replaced.
        /// </summary>
        private UserInformationPaneViewModel()
        {
            _UserEventsViewModel = new UserEventsViewModel();
            _UserTasksViewModel = new UserTasksViewModel();
            _QuickLaunchViewModel = new QuickLaunchViewModel();
        }

        private readonly object InitializeLock = new object();

        public void InitializeAsync()
        {
            // Returns at once; the work and any error report happen on a background thread, which
            // does not keep the process alive on exit.
            var result_Thread = new System.Threading.Thread(TryInitialize);
            result_Thread.IsBackground = true;
            result_Thread.Start();
        }
        void TryInitialize()
        {
            try
            {
                Initialize();
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException e)
            {
                this.ShowMessageBox(e);
            }
            catch (System.Exception e)
            {
                this.ShowMessageBox(e);
            }
        }
        void Initialize()
        {
            // The first check avoids taking the lock once initialized; the second, inside the
            // lock, stops a thread that was waiting on the lock from initializing again.
            if (this.IsInitialized)
                throw new System.InvalidOperationException("Cannot initialize more than once.");

            lock (InitializeLock)
            {
                if (this.IsInitialized)
                    throw new System.InvalidOperationException("Cannot initialize more than once.");

                this.IsInitializing = true;
                try
                {
                    this.InitializeCore();

                    // Set only after InitializeCore finishes without throwing, so a failed attempt
                    // can be retried.
                    this.IsInitialized = true;
                }
                finally
                {
                    this.IsInitializing = false;
                }
            }
        }
        void InitializeCore()
        {
            try
            {
                // The timer starts even when this first refresh throws; that exception then skips
                // the tasks refresh and quick-launch initialization below.
                this.UserEventsViewModel.Refresh();
            }
            finally
            {
                this.UserEventsViewModel.StartRefreshTimer();
            }

            this.UserTasksViewModel.Refresh();

            this.QuickLaunchViewModel.Initialize();
        }

        protected override void OnDispose()
        {
            this.UserEventsViewModel.Dispose();
            this.UserTasksViewModel.Dispose();
            this.QuickLaunchViewModel.Dispose();

            base.OnDispose();
        }

        protected override string GetFormText()
        {
            return NORDABEX.UMS.FWK.UI.ResourceHolder.GetString("UserInformationPane");
        }
    }
}
