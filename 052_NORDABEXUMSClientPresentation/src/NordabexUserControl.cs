using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using WinForms = System.Windows.Forms;
using Interop = System.Windows.Interop;

namespace NORDABEX.UMS.Client.Presentation
{
    /// <summary>
    /// Descendant of the WPF UserControl class that
    /// adds custom logic not present in the base class
    /// </summary>
    public class NordabexUserControl : UserControl, IDisposable, IUmsViewModelHost, IUmsView
    {
        private WinForms.IWin32Window _OwnerForm = null;

        static NordabexUserControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NordabexUserControl), new FrameworkPropertyMetadata(typeof(NordabexUserControl)));
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the NordabexUserControl class.
        /// </summary>
        public NordabexUserControl()
            : base()
        {
            // Subscribed once for the control's lifetime, so every view model swap goes through
            // the handler below.
            this.DataContextChanged += NordabexUserControl_DataContextChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Indicates whether or not the object has been destroyed
        /// </summary>
        public bool IsDisposed { get; private set; } = false;

        /// <summary>
        /// Indicates whether or not the object is in the disposing process
        /// </summary>
        protected bool IsDisposing { get; private set; } = false;

        /// <summary>
        /// Defines the owner of the window
        /// </summary>
        public WinForms.IWin32Window OwnerForm
        {
            get
            {
                return _OwnerForm;
            }
            set
            {
                _OwnerForm = value;
            }
        }

        /// <summary>
        /// Get/Set access to the ViewModel
        /// </summary>
        public IUmsViewModel ViewModel
        {
            get
            {
                return this.DataContext as IUmsViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }

        #endregion

        #region Methods
        private void NordabexUserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Clear any necessary manual data bindings for previous view model
            if (e.OldValue is IUmsViewModel oldViewModel)
            {
                // Unhooking the old model first keeps it from calling back into this view after it
                // is replaced.
                ClearManualDataBindings(oldViewModel);
            }

            // Set any necessary manual bindings for new view model
            if (e.NewValue is IUmsViewModel newViewModel)
            {
                SetManualDataBindings(newViewModel);
            }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnViewModelPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Setup any events that this View should attach to in its ViewModel
        /// </summary>
        /// <param name="ViewModel"></param>
        protected virtual void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            // Overrides that add subscriptions should call this base method so property change
            // notifications keep reaching OnViewModelPropertyChanged.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Clear any manually created bindings for the ViewModel
        /// </summary>
        /// <param name="ViewModel"></param>
        protected virtual void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Called when a ViewModel Property is changed
        /// </summary>
        /// <param name="PropertyName"></param>
        protected virtual void OnViewModelPropertyChanged(string PropertyName)
        {
            // Subclasses implement
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the instance
        /// </summary>
        public void Dispose()
        {
            // No finalizer is declared on this class, so suppressing finalization only matters for
            // subclasses that add one.
            GC.SuppressFinalize(this);
            DoDispose();
        }

        /// <summary>
        /// Actual dispose logic
        /// </summary>
        private void DoDispose()
        {
            // A second Dispose call returns here, so hosted controls are disposed at most once
            // through this path.
            if (IsDisposed)
            {
                return;
            }

            IsDisposing = true;

            // Dispose
            DisposeCore();

            IsDisposing = false;
            IsDisposed = true;
        }

        /// <summary>
        /// Actual code to dispose the control
        /// </summary>
        protected void DisposeCore()
        {
            // Hosted native controls hold window handles that are not released with the WPF tree;
            // each is disposed separately so one failure does not stop the rest.
            foreach (var c in this.FindVisualChildren<Interop.HwndHost>())
            {
                try
                {
                    c.Dispose();
                }
                catch (Exception ex)
                {
                    Publisher.Publish(ex);
                }
            }

            if (ViewModel != null)
            {
                // Clearing the data context raises DataContextChanged, which removes this
                // control's handlers from the view model.
                ViewModel = null;
            }
        }
        #endregion

        #region IUmsView
        public IUmsViewPresenter Presenter { get; set; }

        object IUmsView.DataContext{ get => this.DataContext; 
            set => this.DataContext = value;
        }
        #endregion
    }
}
