using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Wizards.Frames;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Common.EventManagers;

namespace NORDABEX.UMS.Client.ViewModels.Wizards
{
    /// <summary>
    /// A base class for frame-based wizards that utilize an internal set of pages. See "FrameWizardViewModelBase'TPageType" for 
    /// a base wizard class that can be manually controlled by navigating pages through the ActivePageType property.
    /// </summary>
    /// <typeparam name="TPageType">Enumeration type that defines the pages.</typeparam>
    public abstract class GuidedWizardGroupViewModel<TPageType> : 
        FrameWizardGroupViewModelBase<TPageType>
        where TPageType : struct, IConvertible, IComparable, IFormattable
    {
        #region Fields

        private Dictionary<TPageType, WeakReference> PagesCache = new Dictionary<TPageType,WeakReference>();
        private IFrameWizardPageViewModel<TPageType> _ActivePageViewModel = null;
        private readonly SimpleWeakEventListener RequestBackListener;
        private readonly SimpleWeakEventListener RequestNextListener;
        private readonly SimpleWeakEventListener RequestRestartListener;
        private readonly SimpleWeakEventListener RequestCloseListener;

        private readonly Action<IFrameWizardPageViewModel<TPageType>> OnPageBackAction = null;
        private readonly Action<IFrameWizardPageViewModel<TPageType>> OnPageNextAction = null;
        private readonly Action<IFrameWizardPageViewModel<TPageType>> OnPageRestartAction = null;
        private readonly Action<IFrameWizardPageViewModel<TPageType>, bool?> OnPageCloseAction = null;

        /// <summary>
        /// The progress bar starts hidden, with a range of 0 to 100 and a value of 0.
        /// </summary>
        private Visibility _ProgressVisibility = Visibility.Hidden;
        private double _ProgressMinValue = 0;
        private double _ProgressMaxValue = 100;
        private double _ProgressValue = 0;

        #endregion

        #region IFrameWizardViewModelPublic

        /// <summary>
        /// Gets the currently active page view model.
        /// </summary>
        public IUmsFormViewModel ActivePageViewModel
        {
            get
            {
                return this._ActivePageViewModel;
            }
        }

        /// <summary>
        /// Gets or sets the currently active page view model.
        /// </summary>
        internal IFrameWizardPageViewModel<TPageType> ActivePageViewModelInternal
        {
            get
            {
                return this._ActivePageViewModel;
            }

            set
            {
                // The comparison is by reference. Assigning the same page again raises no change
                // notification.
                if (this._ActivePageViewModel == value) return;

                this._ActivePageViewModel = value;
                OnActivePageViewModelChanged();
            }
        }

        #endregion

        #region LoadingProgressViewModel

        /// <summary>
        /// Indicates the Visibilty of the Progress
        /// </summary>
        public Visibility ProgressVisibility
        {
            get { return _ProgressVisibility; }
            set
            {
                // The setter returns early on an equal value, so bindings are notified only on a
                // real change. The other progress setters do the same.
                if (_ProgressVisibility == value) return;
                _ProgressVisibility = value;
                OnPropertyChanged<Visibility>(() => ProgressVisibility);
            }
        }

        /// <summary>
        /// Indicates The Minimum Progress Value
        /// </summary>
        public double ProgressMinValue
        {
            get { return this._ProgressMinValue; }
            set
            {
                if (this._ProgressMinValue == value)
                    return;
                else
                {
                    _ProgressMinValue = value;
                    this.OnPropertyChanged<double>(() => ProgressMinValue);
                }
            }
        }

        /// <summary>
        /// Indicates The Maximum Progress Value
        /// </summary>
        public double ProgressMaxValue
        {
            get { return _ProgressMaxValue; }
            set
            {
                if (_ProgressMaxValue == value)
                {
                    return;
                }
                _ProgressMaxValue = value;
                this.OnPropertyChanged<double>(() => ProgressMaxValue);
            }
        }

        /// <summary>
        /// Indicates Current Progress Value
        /// </summary>
        public double ProgressValue
        {
            get { return _ProgressValue; }
            set
            {
                if (_ProgressValue == value)
                {
                    return;
                }
                _ProgressValue = value;
                this.OnPropertyChanged<double>(() => ProgressValue);
            }
        }

        #endregion

        #region UmsFormViewModel

        /// <summary>
        /// Gets or sets the IWin32Window owner of the current form.
        /// </summary>
        public override IWin32Window OwnerForm
        {
            set
            {
                base.OwnerForm = value;
                // Owner, window and activity state are pushed only to the pages still alive at the
                // moment of the set. A page registered later does not receive the current value
                // here.
                GetPageTargets().ForEach(o => o.OwnerForm = value);
            }

            get
            {
                return base.OwnerForm;
            }
        }

        /// <summary>
        /// Gets or sets the WPF window owner of the current form.
        /// </summary>
        public override Window OwnerWindow
        {
            set
            {
                base.OwnerWindow = value;
                GetPageTargets().ForEach(o => o.OwnerWindow = value);
            }

            get
            {
                return base.OwnerWindow;
            }
        }

        /// <summary>
        /// Gets or sets whether the form is active or inactive.
        /// </summary>
        public override bool IsFormActive
        {
            get
            {
                return base.IsFormActive;
            }

            set
            {
                base.IsFormActive = value;
                GetPageTargets().ForEach(o => o.IsFormActive = value);
            }
        }

        #endregion

        #region Ctor

        protected GuidedWizardGroupViewModel()
            : base()
        {
            // The handlers are wrapped as delegates once, here, and reused on every request
            // instead of being created on each event.
            OnPageBackAction = new Action<IFrameWizardPageViewModel<TPageType>>(OnPageRequestBack);
            OnPageNextAction = new Action<IFrameWizardPageViewModel<TPageType>>(OnPageRequestNext);
            OnPageRestartAction = new Action<IFrameWizardPageViewModel<TPageType>>(OnPageRequestRestart);
            OnPageCloseAction = new Action<IFrameWizardPageViewModel<TPageType>, bool?>(OnPageRequestClose);

            // Weak event listeners are used so that pages subscribing to this wizard do not keep
            // it alive through their events.
            RequestBackListener = new SimpleWeakEventListener();
            RequestBackListener.ReceivedWeakEvent += RequestBackListener_ReceivedWeakEvent;

            RequestNextListener = new SimpleWeakEventListener();
            RequestNextListener.ReceivedWeakEvent += RequestNextListener_ReceivedWeakEvent; ;

            RequestRestartListener = new SimpleWeakEventListener();
            RequestRestartListener.ReceivedWeakEvent += RequestRestartListener_ReceivedWeakEvent; ;

            RequestCloseListener = new SimpleWeakEventListener();
            RequestCloseListener.ReceivedWeakEvent += RequestCloseListener_ReceivedWeakEvent; ;
        }

        #endregion

        #region WeakEventListeners

        /// <summary>
        /// Event handler raised when the back command was received from one of the wizard pages.
        /// </summary>
        /// <param name="sender">The sender that raised the event.</param>
        /// <param name="e">EventArgs containing the event data.</param>
        void RequestBackListener_ReceivedWeakEvent(object sender, EventArgs e)
        {
            // Events whose sender is not a wizard page of this TPageType are ignored quietly.
            var pageViewModel = sender as IFrameWizardPageViewModel<TPageType>;
            if (pageViewModel == null) return;

            // Invoke marshals the handler, presumably onto the view model's thread, so the
            // navigation handlers do not run on the thread that raised the page event.
            Invoke(OnPageBackAction, pageViewModel);
        }

        /// <summary>
        /// Event handler raised when the next command was received from one of the wizard pages.
        /// </summary>
        /// <param name="sender">The sender that raised the event.</param>
        /// <param name="e">EventArgs containing the event data.</param>
        void RequestNextListener_ReceivedWeakEvent(object sender, EventArgs e)
        {
            var pageViewModel = sender as IFrameWizardPageViewModel<TPageType>;
            if (pageViewModel == null) return;

            Invoke(OnPageNextAction, pageViewModel);
        }

        /// <summary>
        /// Event handler raised when the restart command was received from one of the wizard pages.
        /// </summary>
        /// <param name="sender">The sender that raised the event.</param>
        /// <param name="e">EventArgs containing the event data.</param>
        void RequestRestartListener_ReceivedWeakEvent(object sender, EventArgs e)
        {
            var pageViewModel = sender as IFrameWizardPageViewModel<TPageType>;
            if (pageViewModel == null) return;

            Invoke(OnPageRestartAction, pageViewModel);
        }

        /// <summary>
        /// Event handler raised when the close command was received from one of the wizard pages.
        /// </summary>
        /// <param name="sender">The sender that raised the event.</param>
        /// <param name="e">EventArgs containing the event data.</param>
        void RequestCloseListener_ReceivedWeakEvent(object sender, EventArgs e)
        {
            var pageViewModel = sender as IFrameWizardPageViewModel<TPageType>;
            if (pageViewModel == null) return;

            // A close request without RequestCloseEventArgs is ignored, because no dialog result
            // would be available to pass on.
            var args = e as RequestCloseEventArgs;
            if (args == null) return;

            Invoke(OnPageCloseAction, pageViewModel, args.DialogResult);
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes the wizard view model. It is called on the background thread when the form is active.
        /// </summary>
        /// <param name="state">Initialization state which can contain model data that needs to be displayed initially.</param>
        protected override void InitializeCore(object state)
        {
            base.InitializeCore(state);
            // The pages are initialized after the base wizard, so they can rely on the wizard
            // state that the base set up.
            InitializePages();
        }

        /// <summary>
        /// Initializes the wizard pages. It is called on the background thread when the form is active.
        /// </summary>
        protected virtual void InitializePages()
        {
            // Each page is cast to IInitFormViewModel, so every registered page must implement it.
            // Otherwise this throws InvalidCastException during wizard initialization.
            GetPageTargets().ForEach(o => ((IInitFormViewModel)o).Initialize());
        }

        #endregion

        #region Page Methods

        /// <summary>
        /// Registers a page into the page cache.
        /// </summary>
        /// <param name="pageType">The enum used to identify the page.</param>
        /// <param name="pageViewModel">The page view model.</param>        
        protected void RegisterPage(TPageType pageType, IFrameWizardPageViewModel<TPageType> pageViewModel)
        {
            if (pageViewModel == null)
                throw new ArgumentNullException("pageViewModel");

            // The cache is locked because registration and lookups can run on different threads,
            // and InitializePages runs on a background thread.
            lock (PagesCache)
            {
                // Each page type may be registered only once. A duplicate throws, and the first
                // registration stays in place.
                if (PagesCache.ContainsKey(pageType))
                    throw new ArgumentException(string.Format("Page type '{0}' has already been registered.", pageType.ToString()), "value");

                // The owner is set and the listeners are attached before the page is added to the
                // cache. If AddListener throws, the page keeps these links but is never
                // registered.
                pageViewModel.FrameWizardGroupViewModelInternal = this;
                AttachPage(pageViewModel);
                // Only a weak reference is kept, so the cache does not keep a page alive. The
                // subclass must hold its own strong reference, or the page can vanish from
                // GetPageTargets and from navigation.
                PagesCache.Add(pageType, new WeakReference(pageViewModel));
            }
        }

        /// <summary>
        /// Attaches a page to the wizard.
        /// </summary>
        /// <param name="pageViewModel">The page view model.</param>
        private void AttachPage(IFrameWizardPageViewModel<TPageType> pageViewModel)
        {
            if (pageViewModel == null)
                throw new ArgumentNullException("pageViewModel");

            TypeWeakEventManager<IFrameWizardPageViewModel<TPageType>>.AddListener(pageViewModel, "RequestBack", RequestBackListener);
            TypeWeakEventManager<IFrameWizardPageViewModel<TPageType>>.AddListener(pageViewModel, "RequestNext", RequestNextListener);
            TypeWeakEventManager<IFrameWizardPageViewModel<TPageType>>.AddListener(pageViewModel, "RequestRestart", RequestRestartListener);
            TypeWeakEventManager<IFrameWizardPageViewModel<TPageType>>.AddListener(pageViewModel, "RequestClose", RequestCloseListener);            
        }

        /// <summary>
        /// Detaches a page from the wizard.
        /// </summary>
        /// <param name="pageViewModel">The page view model.</param>
        private void DetachPage(IFrameWizardPageViewModel<TPageType> pageViewModel)
        {
            if (pageViewModel == null)
                throw new ArgumentNullException("pageViewModel");            

            TypeWeakEventManager<IFrameWizardPageViewModel<TPageType>>.RemoveListener(pageViewModel, "RequestBack", RequestBackListener);
            TypeWeakEventManager<IFrameWizardPageViewModel<TPageType>>.RemoveListener(pageViewModel, "RequestNext", RequestNextListener);
            TypeWeakEventManager<IFrameWizardPageViewModel<TPageType>>.RemoveListener(pageViewModel, "RequestRestart", RequestRestartListener);
            TypeWeakEventManager<IFrameWizardPageViewModel<TPageType>>.RemoveListener(pageViewModel, "RequestClose", RequestCloseListener);            
        }

        /// <summary>
        /// Gets the page view model based on the page type.
        /// </summary>
        /// <param name="pageType">The page type.</param>
        /// <returns>The page view model.</returns>
        private IFrameWizardPageViewModel<TPageType> GetPageViewModel(TPageType pageType)
        {
            WeakReference wr;            

            lock (PagesCache)
            {
                if (!PagesCache.TryGetValue(pageType, out wr))
                    throw new ArgumentException(string.Format("Page type '{0}' has not been registered", pageType.ToString()), "value");            
            }

            return wr.GetTarget<IFrameWizardPageViewModel<TPageType>>();
        }

        protected ReadOnlyCollection<IFrameWizardPageViewModel<TPageType>> GetPageTargets()
        {
            WeakReference[] weakReferences;

            lock (PagesCache)
            {
                // The values are copied while the lock is held and resolved after it is released.
                // Callers then iterate a snapshot, and page callbacks never run inside the lock.
                weakReferences = PagesCache.Values.ToArray();
            }

            var values = new List<IFrameWizardPageViewModel<TPageType>>();

            foreach (var wr in weakReferences)
            {
                // Targets that have been collected are skipped, so the result can be shorter than
                // the number of registered types, and it is empty when nothing is registered.
                var target = wr.GetTarget<IFrameWizardPageViewModel<TPageType>>();
                if (target != null)
                    values.Add(target);
            }

            return values.AsReadOnly();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles back requests of wizard pages.
        /// </summary>
        /// <param name="pageViewModel">The page view model that requested the navigation.</param>
        protected virtual void OnPageRequestBack(IFrameWizardPageViewModel<TPageType> pageViewModel)
        {
            if (pageViewModel == null)
                throw new ArgumentNullException("pageViewModel");

            // Requests from pages that are not active are dropped, so a hidden page that still
            // raises events cannot move the wizard. The same check guards restart and close.
            if (!pageViewModel.IsPageActive) return;

            ActivePageType = pageViewModel.GetBackPageType();
        }

        /// <summary>
        /// Handles next requests of wizard pages.
        /// </summary>
        /// <param name="pageViewModel">The page view model that requested the navigation.</param>
        protected virtual void OnPageRequestNext(IFrameWizardPageViewModel<TPageType> pageViewModel)
        {
            if (pageViewModel == null)
                throw new ArgumentNullException("pageViewModel");

            if (!pageViewModel.IsPageActive) return;

            ActivePageType = pageViewModel.GetNextPageType();
        }

        /// <summary>
        /// Handles restart requests of wizard pages.
        /// </summary>
        /// <param name="pageViewModel">The page view model that requested the restart.</param>
        protected virtual void OnPageRequestRestart(IFrameWizardPageViewModel<TPageType> pageViewModel)
        {
            if (pageViewModel == null)
                throw new ArgumentNullException("pageViewModel");

            if (!pageViewModel.IsPageActive) return;

            // Restart always goes to GetDefaultPageType, whatever page asked for it.
            ActivePageType = GetDefaultPageType();
        }

        /// <summary>
        /// Handles close requests of wizard pages.
        /// </summary>
        /// <param name="pageViewModel">The page view model that requested the close.</param>
        /// <param name="dialogResult">The dialog result to close with.</param>
        protected virtual void OnPageRequestClose(IFrameWizardPageViewModel<TPageType> pageViewModel, bool? dialogResult)
        {
            if (pageViewModel == null)
                throw new ArgumentNullException("pageViewModel");

            if (!pageViewModel.IsPageActive) return;

            RaiseRequestClose(dialogResult);
        }

        #endregion

        #region PageBaseViewModel

        /// <summary>
        /// Performs page activation or deactivation.
        /// </summary>
        internal override bool OnBeforeApplyActivePageType(TPageType oldValue, TPageType newValue)
        {
            return SetActivePageViewModel(oldValue, newValue);
        }

        /// <summary>
        /// Sets the active page based on the newValue.
        /// </summary>
        /// <param name="oldValue">The previously active page type.</param>
        /// <param name="newValue">The page type to activate.</param>
        private bool SetActivePageViewModel(TPageType oldValue, TPageType newValue)
        {
            // The new page is looked up before the old page is asked to leave, so an unregistered
            // target type throws ArgumentException and nothing about the current page has changed
            // yet. A registered page whose weak reference has been collected comes back as null,
            // and the wizard then ends up with no active page.
            IFrameWizardPageViewModel<TPageType> newPage = GetPageViewModel(newValue);
            IFrameWizardPageViewModel<TPageType> oldPage = ActivePageViewModelInternal;

            if (oldPage != null)
            {
                // The outgoing page can veto the switch by returning false. The active page and
                // its IsPageActive flag then stay as they were, and false is passed back to the
                // base class, which decides whether ActivePageType is applied.
                if (!oldPage.OnSetPageActiveInternal(oldValue, newValue, false))
                    return false;

                oldPage.IsPageActiveInternal = false;
            }

            // The active page is swapped between the old page's deactivation and the new page's
            // activation. While the new page's OnSetPageActiveInternal runs, ActivePageViewModel
            // already points at it, and the property-changed notification has already gone out.
            ActivePageViewModelInternal = newPage;

            if (newPage != null)
            {
                // The incoming page's return value is ignored. Once the old page has agreed to
                // leave, the new page cannot refuse.
                newPage.OnSetPageActiveInternal(oldValue, newValue, true);
                newPage.IsPageActiveInternal = true;
            }

            return true;
        }

        /// <summary>
        /// Called when the ActivePageViewModel property is changed.
        /// </summary>
        protected virtual void OnActivePageViewModelChanged()
        {
            OnPropertyChanged<IUmsFormViewModel>(() => ActivePageViewModel);
        }

        #endregion

        #region PageFormViewModelPublic

        /// <summary>
        /// Handles the FormClosing event raised by the parent form.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">EventArgs that contains the event data.</param>
        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            base.OnFormClosed(sender, e);

            foreach (IFrameWizardPageViewModel<TPageType> target in GetPageTargets())
            {
                // Once the base handler or any page sets Cancel, the remaining pages are not
                // notified. Pages earlier in the snapshot may already have handled the close.
                if (e.Cancel)
                    return;

                // Pages that are disposing or already disposed are skipped, not notified.
                if (target.IsDisposing || target.IsDisposed)
                    continue;

                target.HandleFormClosed(sender, e);
            }           
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Performs the dispose operation.
        /// </summary>
        protected override void OnDispose()
        {
            // Each page is detached before it is disposed, so a disposing page cannot raise
            // navigation requests back into this wizard. The pages are torn down before the base
            // class.
            GetPageTargets().ForEach(o => { DetachPage(o); o.Dispose(); });
            base.OnDispose();            
        }

        #endregion        
    }
}
