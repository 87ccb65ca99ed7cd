using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using NORDABEX.UMS.Skins;
using System.Drawing;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Skins.Interfaces;
using WinForms = System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.Views;
using Brush = System.Windows.Media.Brush;
using SystemColors = System.Windows.SystemColors;

namespace NORDABEX.UMS.Client.Presentation
{
    /// <summary>
    /// Descendant of the WPF Window class that
    /// adds custom logic not present in the base class
    /// </summary>
    public class NordabexWindow : Window, INordabexWindow, ISkinnable, IDisposable, IUmsViewModelHost, WinForms.IWin32Window, IUmsViewPresenter
    {
        #region Dependency Properties
        /// <summary>
        /// Defaults to true, so windows take the application skin unless they opt out.
        /// </summary>
        public static readonly DependencyProperty UseUMSSkinProperty = DependencyProperty.Register(
            "UseUMSSkin", typeof(bool), typeof(NordabexWindow), new PropertyMetadata(
                true, new PropertyChangedCallback(UseUMSSkinProperty_PropertyChanged)));

        private static readonly DependencyProperty PreskinBackgroundProperty = DependencyProperty.Register(
            "PreskinBackground", typeof(Brush), typeof(NordabexWindow), new PropertyMetadata(null));

        private static readonly DependencyProperty PreskinForegroundProperty = DependencyProperty.Register(
            "PreskinForeground", typeof(Brush), typeof(NordabexWindow), new PropertyMetadata(null));
        #endregion

        static NordabexWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NordabexWindow), new FrameworkPropertyMetadata(typeof(NordabexWindow)));
        }

        #region Dependency Property Callbacks
        private static void UseUMSSkinProperty_PropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var sender = o as NordabexWindow;

            if (sender == null)
                return;

            bool oldValue = (bool)e.OldValue;
            bool newValue = (bool)e.NewValue;

            // Only a true-to-false change captures the current brushes; any other change,
            // including setting false to false again, discards the saved brushes.
            if (oldValue && !newValue)
            {
                // turning off UMS skin means
                // preserving the current color scheme and border
                sender.PreskinBackground = sender.Background;
                sender.PreskinForeground = sender.Foreground;
            }
            else
            {
                // Clear out the pre-skin colors since we want to
                // take advantage of UMS coloring and skinning
                sender.PreskinBackground = null;
                sender.PreskinForeground = null;
            }

            // Apply colors
            sender.ApplySkin();
        }
        #endregion

        #region Control Events
        private static void NordabexWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var window = sender as NordabexWindow;

            if (window == null)
                return;
            
            // Look for the current skin (instead of waiting for the SkinsEngine.InvokeSkinChanged() to be invoked)
            window.SetSkin(SkinEngine.CurrentSkin);

            // Watch for new skinning changes
            SkinEngine.SkinChanged -= window.OnSkinChanged;
            SkinEngine.SkinChanged += window.OnSkinChanged;
        }
        private static void NordabexWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            var window = sender as NordabexWindow;

            if (window == null)
                return;

            // Unhook this window from all underlying windows
            var source = PresentationSource.FromDependencyObject(window) as HwndSource;

            if(source != null)
            {
                // Pairs with the hook added in SourceInitialized; the static SkinChanged event
                // would otherwise keep the window referenced after unload.
                source.RemoveHook(window.WndProc);
            }

            SkinEngine.SkinChanged -= window.OnSkinChanged;
        }
        #endregion

        #region Fields and Properties

        private readonly WindowInteropHelper WindowInteropHelper;

        /// <summary>
        /// Indicates whether to apply the UMS skin to the window
        /// </summary>
        public bool UseUMSSkin
        {
            get { return (bool)GetValue(UseUMSSkinProperty); }
            set { SetValue(UseUMSSkinProperty, value); }
        }

        /// <summary>
        /// Stores the original color scheme so that we can remove a UMS skin, if assigned,
        /// and subsequently restore the original color scheme
        /// </summary>
        public Brush PreskinBackground
        {
            get { return (Brush)GetValue(PreskinBackgroundProperty); }
            set { SetValue(PreskinBackgroundProperty, value); }
        }

        /// <summary>
        /// Stores the original color scheme so that we can remove a UMS skin, if assigned,
        /// and subsequently restore the original color scheme
        /// </summary>
        public Brush PreskinForeground
        {
            get { return (Brush)GetValue(PreskinForegroundProperty); }
            set { SetValue(PreskinForegroundProperty, value); }
        }

        /// <summary>
        /// Indicates the current skin being applied
        /// </summary>
        public IFormSkin CurrentSkin { get; private set; }

        /// <summary>
        /// Indicates whether or not the object has been destroyed
        /// </summary>
        public bool IsDisposed { get; private set; } = false;

        /// <summary>
        /// Indicates whether or not the object is in the disposing process
        /// </summary>
        protected bool IsDisposing { get; private set; } = false;

        /// <summary>
        /// Indicates whether or not the window has closed
        /// </summary>
        public bool IsClosed { get; set; } = false;

        /// <summary>
        /// Indicates whether or not the user's action to close the form failed
        /// </summary>
        public bool HasFailed { get; protected set; } = false;

        /// <summary>
        /// Indicates whether this form is modal
        /// </summary>
        public bool IsModal
        {
            get
            {
                // Read through the dispatcher so a caller on another thread gets the UI thread's
                // modal state; the value is thread-wide, not specific to this window.
                return Dispatcher.Invoke(() => System.Windows.Interop.ComponentDispatcher.IsThreadModal);
            }
        }

        /// <summary>
        /// Defines the owner of the window
        /// </summary>
        public WinForms.IWin32Window OwnerForm 
        {
            get
            {
                IntPtr hwnd = WindowInteropHelper.Owner;

                if (hwnd != IntPtr.Zero)
                {
                    // Returns null when the owner handle does not belong to a Windows Forms
                    // control, such as another WPF window.
                    return WinForms.Control.FromHandle(hwnd);
                }

                return null;
            }
            set
            {
                if (value != null)
                {
                    WindowInteropHelper.Owner = value.Handle;
                }
                else
                {
                    WindowInteropHelper.Owner = IntPtr.Zero;
                }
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

        /// <summary>
        /// Indicates if the control has a transparent background
        /// </summary>
        public bool HasTransparentBackground
        {
            get
            {
                var brush = this.Background as SolidColorBrush;

                if (brush == null)
                {
                    return false;
                }

                // Short-circuit; indicates this window should not be subject to manual skin color changes
                return brush.Color == System.Windows.Media.Colors.Transparent;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the NordabexWindow class.
        /// </summary>
        public NordabexWindow()
            : base()
        {
            // Set/Reset properties
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // None means no close cause has been recorded yet; WndProc and close requests fill it
            // in before OnClosing reads it.
            CloseReason = WinForms.CloseReason.None;

            // Registered with handledEventsToo set to true so skinning and unhooking run even if
            // another handler marks the event handled.
            this.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(NordabexWindow_Loaded), true);
            this.AddHandler(FrameworkElement.UnloadedEvent, new RoutedEventHandler(NordabexWindow_Unloaded), true);

            // Event registration
            this.DataContextChanged += NordabexWindow_DataContextChanged;

            this.Activated += NordabexWindow_Activated;
            this.Deactivated += NordabexWindow_Deactivated;
            this.SourceInitialized += NordabexWindow_SourceInitialized;

            // The helper is created before any handle exists; Handle stays zero until
            // SourceInitialized.
            WindowInteropHelper = new WindowInteropHelper(this);

        }

        /// <summary>
        /// Ensure that this class gets finalized incase it is not properly disposed
        /// </summary>
        ~NordabexWindow()
        {
            try
            {
                // Runs on the finalizer thread, where touching dependency properties or the visual
                // tree may throw; the catch keeps that from ending the process.
                DoDispose();
            }
            catch
            {
                // Don't let any exceptions get sent to the run-time since GC doesn't handle this very well
            }
        }

        #endregion

        #region Methods

        #region Event Handlers
        void NordabexWindow_Activated(object sender, EventArgs e)
        {
            if (ViewModel is IUmsFormViewModel vm)
            {
                vm.IsFormActive = true;
            }
        }

        void NordabexWindow_Deactivated(object sender, EventArgs e)
        {
            if (ViewModel is IUmsFormViewModel vm)
            {
                vm.IsFormActive = false;
            }
        }

        void NordabexWindow_SourceInitialized(object sender, EventArgs e)
        {
            var source = PresentationSource.FromDependencyObject(this) as HwndSource;

            if (source != null)
            {
                source.AddHook(WndProc);
            }
        }

        private void NordabexWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if(e.OldValue is IUmsViewModel oldViewModel)
            {
                ClearManualDataBindings(oldViewModel);
            }

            if(e.NewValue is IUmsViewModel newViewModel)
            {
                SetManualDataBindings(newViewModel);
            }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnViewModelPropertyChanged(e.PropertyName);
        }

        private void ViewModel_RequestClose(object sender, RequestCloseEventArgs e)
        {
            Dispatcher.Invoke(new Action<bool?>(OnViewModelRequestClose), e.DialogResult);
        }

        private const int WM_QUERYENDSESSION = 0x0011;
        private const int WM_ENDSESSION = 0x0016;
        private const int WM_CLOSE = 0x0010;
        private const int WM_SYSCOMMAND = 0x112;

        WinForms.CloseReason CloseReason;

        [System.Diagnostics.DebuggerStepThrough]
        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case WM_CLOSE:
                    // A close message with no earlier reason is reported as TaskManagerClosing; a
                    // reason already set by the system menu or a view model request is kept.
                    if (CloseReason == WinForms.CloseReason.None)
                    {
                        CloseReason = WinForms.CloseReason.TaskManagerClosing;
                    }
                    break;
                case WM_QUERYENDSESSION:
                case WM_ENDSESSION:
                    // Session end messages always override any earlier reason, so the view model
                    // can tell a shutdown apart from a user close.
                    CloseReason = WinForms.CloseReason.WindowsShutDown;
                    break;

                case WM_SYSCOMMAND:
                    // The low four bits of the system command are masked off before comparing, so
                    // variants of the system menu close command all count as UserClosing.
                    if ((NativeMethods.LOWORD(wParam) & 0xFFF0) == 0xF060)
                    {
                        CloseReason = WinForms.CloseReason.UserClosing;
                    }
                    break;

            }

            // Handled is never set, so every message still reaches default processing after the
            // reason is recorded.
            return IntPtr.Zero;
        }
        #endregion

        private void OnSkinChanged(object sender, SkinChangedEventArgs e)
        {
            SetSkin(e.SkinHolder);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Don't allow the form to close if it shouldn't
            if (ViewModel is IUmsFormViewModel vm)
            {
                // To stay true to the way closing messages were sent
                // back in the Winforms days, let's use that same infrastructure
                var formArgs = new WinForms.FormClosingEventArgs(CloseReason, e.Cancel);

                vm.HandleFormClosed(this, formArgs);

                // Reset the "cancel" value since canceling this event 
                // (which ultimately calls the vm.HandleFormClosed() method) has been
                // the design of forms since the Winforms days
                e.Cancel = formArgs.Cancel;

                // Reset the CloseReason since there are times when an undersireable cancelation can happen
                if (e.Cancel)
                {
                    // A cancelled close forgets its reason, so the next close message is
                    // classified from scratch instead of reusing the stale one.
                    CloseReason = WinForms.CloseReason.None;
                }
            }

            // Presenter listeners run after the view model and may still set Cancel before the
            // base class acts on it.
            OnPresenterUnloading(e);

            base.OnClosing(e);
        }

        #region Binding
        /// <summary>
        /// Setup any events that this View should attach to in its ViewModel
        /// </summary>
        /// <param name="ViewModel"></param>
        protected virtual void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            // A view model that is not a form view model arrives as null and is skipped by the
            // overload's null check.
            SetManualDataBindings(ViewModel as IUmsFormViewModel);
        }

        /// <summary>
        /// Setup any events specific to a IUmsFormViewModel class
        /// </summary>
        /// <param name="ViewModel"></param>
        protected virtual void SetManualDataBindings(IUmsFormViewModel ViewModel)
        {
            if (ViewModel == null)
            {
                return;
            }

            ViewModel.OwnerWindow = this;

            // Implementation to handle the internal shutting down of forms
            ViewModel.RequestClose += ViewModel_RequestClose;
            // Marked active at attach time because the Activated event may already have fired
            // before the data context was set.
            ViewModel.IsFormActive = true;
        }

        /// <summary>
        /// Clear any manually created bindings for the ViewModel
        /// </summary>
        /// <param name="ViewModel"></param>
        protected virtual void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            // Form-specific unhooking runs first, so the view model sees IsFormActive false and
            // loses its owner before property notifications stop.
            ClearManualDataBindings(ViewModel as IUmsFormViewModel);

            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Clear any manual data bindings specific to a IUmsFormViewModel class
        /// </summary>
        /// <param name="ViewModel"></param>
        protected virtual void ClearManualDataBindings(IUmsFormViewModel ViewModel)
        {
            if (ViewModel == null)
            {
                return;
            }

            ViewModel.IsFormActive = false;
            ViewModel.RequestClose -= ViewModel_RequestClose;
            ViewModel.OwnerWindow = null;
        }
        #endregion

        /// <summary>
        /// Called when a ViewModel Property is changed
        /// </summary>
        /// <param name="PropertyName"></param>
        protected virtual void OnViewModelPropertyChanged(string PropertyName)
        {
            // Subclasses implement
        }

        /// <summary>
        /// Called when a ViewModel signals a close request
        /// </summary>
        /// <param name="DialogResult"></param>
        protected virtual void OnViewModelRequestClose(bool? DialogResult)
        {
            // Recorded before closing so OnClosing reports a view model request as UserClosing
            // instead of TaskManagerClosing.
            CloseReason = WinForms.CloseReason.UserClosing;

            // This is required if we need to support the behavior of being able to examine the 
            // window's DialogResult after ShowDialog closes
            if (IsModal)
            {
                try
                {
                    this.DialogResult = DialogResult;
                }
                catch (InvalidOperationException)
                {
                    // The modal state is thread-wide; this window itself was not shown as a dialog
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }
        #endregion


        #region Skinning
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        protected override void OnDeactivated(EventArgs e)
        {
            base.OnDeactivated(e);
        }

        /// <summary>
        /// Applies UMS skin elements to the form, if present.
        /// </summary>
        /// <param name="holder">Contains the skin that should be applied.</param>
        public virtual void SetSkin(ISkinHolder holder)
        {
            // Collect the windows skin/theme from the skin holder (skin engine)
            if (holder != null)
            {
                // Skins are looked up by the Windows Forms Form type, so WPF windows share the
                // same skin entry as Windows Forms forms.
                CurrentSkin = holder.GetSkin(typeof(WinForms.Form)) as IFormSkin;
            }
            else
            {
                CurrentSkin = null; // none found
            }

            // Update the current color scheme to match the skin
            ApplySkin();
        }

        /// <summary>
        /// Applies any UMS theme to the form
        /// </summary>
        public virtual void ApplySkin()
        {
            // If the form is supposed to observe UMS skinning
            if (UseUMSSkin && CurrentSkin != null)
            {
                // Determine if the color scheme is smooth or a painted (non-solid) pattern
                if (CurrentSkin.Painter != null)
                {
                    // Something like a gradient, an image pattern or something generated by "user code" 
                    // the painter object (interface) indicates this type
                    // Set a rectangle size of something appropriate 
                    // (and not necessarily the size of the form, for creating images in memory, first)
                    Rectangle container = new Rectangle(0, 0, Convert.ToInt32(this.ActualWidth), Convert.ToInt32(this.ActualHeight));

                    // Create a image in memory
                    Bitmap gradient = new Bitmap(container.Width, container.Height);

                    // Now "draw" the gradient pattern onto the image
                    using (Graphics g = Graphics.FromImage(gradient))
                    {
                        CurrentSkin.Painter.Paint(g, container, null);
                    }

                    // Now that we have an in-memory/re-creatable background image,
                    // apply it as the form's background
                    this.Background = new ImageBrush(gradient.ToBitmapSource());
                }
                else
                {
                    // Assumes Background to be a solid color: BackColor
                    this.Background = new SolidColorBrush(CurrentSkin.BackColor.ToMediaColor());
                }

                // Apply foreground color from skin, which is assumed
                // to be the caption color possibly presented on the form
                this.Foreground = new SolidColorBrush(CurrentSkin.ForeColor.ToMediaColor());
            }
            else
            {
                // Restore any preskin color scheme, otherwise
                // use hardcoded reasonable defaults
                if (PreskinBackground != null)
                {
                    this.Background = PreskinBackground;
                }
                else
                {
                    // With no saved brushes, system colours are used, so turning skinning off on a
                    // window that never had one restores standard colours.
                    this.Background = SystemColors.ControlBrush;
                }

                if (PreskinForeground != null)
                {
                    this.Foreground = PreskinForeground;
                }
                else
                {
                    this.Foreground = SystemColors.ControlTextBrush;
                }
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the instance
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            DoDispose();
        }

        /// <summary>
        /// Actual dispose logic
        /// </summary>
        private void DoDispose()
        {
            // The guard keeps DisposeCore from running twice when Dispose is called explicitly
            // after the finalizer or vice versa.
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
        protected virtual void DisposeCore()
        {
            foreach (var c in this.FindVisualChildren<HwndHost>())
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
                ViewModel = null;
            }
        }
        #endregion

        #region IWin32Window
        public IntPtr Handle
        {
            get
            {
                return WindowInteropHelper.Handle;
            }
        }
        #endregion

        #region IUmsViewPresenter
        /// <summary>
        /// Raised when the presenter is unloading
        /// </summary>
        public event EventHandler<System.ComponentModel.CancelEventArgs> PresenterUnloading;

        /// <summary>
        /// Raised when a presenter needs to refresh
        /// </summary>
        /// <remarks>
        /// Not currently implemented on window presenters. This will come when we find the need how to handle this properly
        /// </remarks>
        public event EventHandler<System.ComponentModel.CancelEventArgs> RequestRefresh;

        protected virtual void OnPresenterUnloading(System.ComponentModel.CancelEventArgs e)
        {
            PresenterUnloading?.Invoke(this, e);
        }

        public void UnloadPresenter(bool? result)
        {
            // Goes through the same close path as a view model request, so the dialog result is
            // honoured for modal windows.
            RequestClose(result);
        }

        private void RequestClose(bool? result)
        {
            Dispatcher.Invoke(new Action<bool?>(OnViewModelRequestClose), result);
        }
        #endregion

        public string Text { get => Title; set => Title = value; }

        protected virtual void OnRequestRefresh(System.ComponentModel.CancelEventArgs e)
        {
            RequestRefresh?.Invoke(this, e);
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);

            // Each time the window content changes, the old view is detached from this presenter
            // and the new view, if it is an IUmsView, is attached.
            View = newContent as IUmsView;
        }

        protected IUmsView ViewInternal { get; set; }
        public virtual IUmsView View 
        { 
            get
            {
                return ViewInternal;
            }
            set
            {
                // Same-value assignment returns early, so Presenter is not cleared and reset on
                // the same view.
                if (ViewInternal == value)
                    return;

                if (ViewInternal != null)
                {
                    ViewInternal.Presenter = null;
                }

                if(value != null)
                {
                    value.Presenter = this;
                }

                ViewInternal = value;
            }
        }
    }
}
