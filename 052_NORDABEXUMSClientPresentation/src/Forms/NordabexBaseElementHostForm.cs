/*
 * A base Windows Form that hosts one WPF element in a docked FormElementHost and binds it to a
 * view model. Setting ViewModel clears the bindings of the old model and applies them to the new
 * one. These bindings cover the child's DataContext and a nested view-model host, plus, for form
 * view models, OwnerForm, IsFormActive and the RequestClose subscription. On deactivation the form
 * saves focus, either as a weak reference to a WPF element or as a native control handle. On the
 * next activation it restores that focus, falling back to the child's default focus. Close
 * requests from the view model or presenter are marshalled to the UI thread before Close is
 * called.
 */
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.AccessManager;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.Forms
{
    public class NordabexBaseElementHostForm : NordabexBaseForm, IUmsViewModelHost, IUmsViewPresenter, ICustomNameForm, IWin32Window
    {
        private FormElementHost _ElementHost;
        private IUmsViewModel _ViewModel;
        /// <summary>
        /// Set after the first OnShown; until then, activation and deactivation skip focus saving
        /// and restoring.
        /// </summary>
        private bool HasShown;
        /// <summary>
        /// Weak, so a saved element does not stay alive because of this form; cleared after every
        /// activation.
        /// </summary>
        private WeakReference LastFocusedElementReference;
        /// <summary>
        /// Native handle of the focused Win32 control inside the host, saved only when no WPF
        /// element had keyboard focus.
        /// </summary>
        private IntPtr LastFocusedControlHandle;

        public ElementHost ElementHost { get { return _ElementHost; } }
        public IUmsViewModel ViewModel
        {
            get { return _ViewModel; }
            set
            {
                // clear old
                if (_ViewModel != null)
                    ClearManualDataBindings(_ViewModel);
                // set new
                _ViewModel = value;
                // Reassigning the same model clears and then re-adds its bindings, so RequestClose
                // stays subscribed once.
                if (_ViewModel != null)
                    SetManualDataBindings(_ViewModel);
            }
        }


        public NordabexBaseElementHostForm()
        {
            InitializeComponent();
        }
        public NordabexBaseElementHostForm(UIElement child)
            : this()
        {
            // A child that also implements IUmsView becomes this form's View.
            _ElementHost.Child = child;
            if (child is IUmsView)
                View = (IUmsView)child;
        }
        public NordabexBaseElementHostForm(UIElement child, bool autoSize)
            : this(child)
        {
            // With a null child or autoSize false, the 292x273 client size from
            // InitializeComponent is kept.
            if (child != null && autoSize)
                ClientSize = child.GetWinFormsSize();
        }

        private void InitializeComponent()
        {
            this._ElementHost = new FormElementHost();
            this.SuspendLayout();
            // 
            // _ElementHost
            // 
            this._ElementHost.BackColorTransparent = true;
            this._ElementHost.Dock = DockStyle.Fill;
            this._ElementHost.Location = new System.Drawing.Point(0, 0);
            this._ElementHost.Name = "_ElementHost";
            this._ElementHost.Size = new System.Drawing.Size(292, 273);
            this._ElementHost.TabIndex = 0;
            this._ElementHost.Child = null;
            // 
            // NordabexBaseElementHostForm
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this._ElementHost);
            this.Name = "NordabexBaseElementHostForm";
            this.Text = "NordabexBaseElementHostForm";
            this.ResumeLayout(false);
        }

        #region Private Functions

        private void ViewModel_RequestClose(object sender, RequestCloseEventArgs e)
        {
            RequestClose(e.DialogResult);
        }
        #endregion

        #region Base Off Events
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Before the first show, OnShown sets the initial focus itself.
            if (!Created || !HasShown)
            {
                return;
            }
            try
            {
                bool gotFocus = false;
                UIElement lastFocusedElement = LastFocusedElementReference.GetTarget<UIElement>();
                if (lastFocusedElement != null)
                {
                    UIElement child = ElementHost.Child;
                    // Focus is restored only if the saved element is still inside the hosted
                    // child.
                    if (child != null && child.IsAncestorOf(lastFocusedElement))
                    {
                        lastFocusedElement.Focus();
                        // Focus might not work if ElementHost is not focused.
                        Keyboard.Focus(lastFocusedElement);
                        gotFocus = true;
                    }
                }
                else
                {
                    // The Win32 handle is tried only when no WPF element was saved.
                    IntPtr lastFocusedControlHandle = LastFocusedControlHandle;
                    if (lastFocusedControlHandle != IntPtr.Zero)
                    {
                        Control lastFocusedControl = Control.FromHandle(lastFocusedControlHandle);
                        if (lastFocusedControl != null && !lastFocusedControl.IsDisposed)
                        {
                            lastFocusedControl.Focus();
                            gotFocus = true;
                        }
                    }
                }
                // If nothing could be restored, the child's default focus is applied.
                if (!gotFocus)
                {
                    SetElementFocus();
                }
            }
            catch (Exception ex)
            {
                // Failures are published rather than thrown, so activation itself never fails
                // here.
                Publisher.Publish(ex);
            }
            finally
            {
                // Clearing in finally means each saved focus state is used at most once.
                LastFocusedElementReference = null;
                LastFocusedControlHandle = IntPtr.Zero;
            }
        }
        //End OnActivated()
        protected override void OnDeactivate(EventArgs e)
        {
            if (Created && HasShown)
            {
                UIElement child = ElementHost.Child;
                if (child != null)
                {
                    UIElement lastFocusedElement = Keyboard.FocusedElement as UIElement;
                    if (lastFocusedElement != null)
                    {
                        // A WPF element focused outside the child saves nothing, and the fallback
                        // handle is not taken in that case either.
                        if (child.IsAncestorOf(lastFocusedElement))
                        {
                            LastFocusedElementReference = new WeakReference(lastFocusedElement);
                        }
                    }
                    else if (ActiveControl == ElementHost)
                    {
                        // Saved only when the host is the active control but WPF has no focused
                        // element.
                        LastFocusedControlHandle = NativeMethods.GetFocus();
                    }
                }
            }
            base.OnDeactivate(e);
        }
        //End OnDeactivate
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only for CloseReason.UserClosing is the form view model told and the presenter
            // unloaded before the base runs.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                IUmsFormViewModel viewModel = ViewModel as IUmsFormViewModel;
                if (viewModel != null)
                    viewModel.HandleFormClosed(this, e);
                OnPresenterUnloading(e);
            }
            base.OnFormClosing(e);
        }
        //End OnFormClosing()
        protected override void OnShown(EventArgs e)
        {
            try
            {
                base.OnShown(e);
                SetElementFocus();
            }
            finally
            {
                // Set in finally so focus tracking starts even if base OnShown or SetElementFocus
                // throws.
                HasShown = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // detach from live(ish) event sources
                    ViewModel = null;
                    // Assigning null above runs ClearManualDataBindings, which unhooks
                    // RequestClose and clears OwnerForm before the child is disposed.
                    UIElement child = ElementHost.Child;
                    if (child != null && child is IDisposable)
                    {
                        ((IDisposable)child).Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        private bool SetElementFocus()
        {
            UIElement child = ElementHost.Child;
            if (child == null)
            {
                return false;
            }
            // Returns false when there is no child; otherwise the child's own SetElementFocus
            // decides.
            return child.SetElementFocus();
        }

        #region Bugfix

        protected override bool IsActivated
        {
            get
            {
                return base.IsActivated;
            }
            set
            {
                // Every activation change is mirrored into the form view model's IsFormActive.
                base.IsActivated = value;
                IUmsFormViewModel viewModel = ViewModel as IUmsFormViewModel;
                if (viewModel == null)
                    return;

                viewModel.IsFormActive = value;
            }
        }
        #endregion Bugfix

        #region Data Bindings (Manual)
        /// <summary>
        /// Sets the child's DataContext and nested host first, then calls the form overload. The
        /// cast passes null for models that are not form view models, and the overload returns
        /// early.
        /// </summary>
        protected virtual void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            // Set DataContext (for Commands and ViewModel access - not actually needed for display as Forms do not have a DataTemplate and ViewModel is set as a property of the view.
            UIElement child = ElementHost.Child;
            FrameworkElement childElement = child as FrameworkElement;
            if (childElement != null)
            {
                childElement.DataContext = ViewModel;
            }
            IUmsViewModelHost childViewModelHost = child as IUmsViewModelHost;
            if (childViewModelHost != null)
            {
                childViewModelHost.ViewModel = ViewModel;
            }
            // Common Form Bindings
            SetManualDataBindings(ViewModel as IUmsFormViewModel);
        }

        protected virtual void SetManualDataBindings(IUmsFormViewModel ViewModel)
        {
            if (ViewModel == null)
                return;

            ViewModel.OwnerForm = this;
            ViewModel.RequestClose += ViewModel_RequestClose;
        }

        /// <summary>
        /// Runs in reverse order of SetManualDataBindings, so the form bindings are cleared before
        /// the child loses its DataContext.
        /// </summary>
        protected virtual void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            // Common Form Bindings
            ClearManualDataBindings(ViewModel as IUmsFormViewModel);
            // Clear DataContext
            UIElement child = ElementHost.Child;
            FrameworkElement childElement = child as FrameworkElement;
            if (childElement != null)
            {
                childElement.DataContext = null;
            }
            IUmsViewModelHost childViewModelHost = child as IUmsViewModelHost;
            if (childViewModelHost != null)
            {
                childViewModelHost.ViewModel = null;
            }
        }

        protected virtual void ClearManualDataBindings(IUmsFormViewModel ViewModel)
        {
            if (ViewModel == null)
                return;

            // Marks the form inactive before unhooking, so the model does not keep a stale active
            // state.
            ViewModel.IsFormActive = false;
            ViewModel.RequestClose -= ViewModel_RequestClose;
            ViewModel.OwnerForm = null;
        }
        #endregion Data Bindings (Manual)

        #region CUSIMDI sharing

        public void ShowMdiUnlessOwnerIsModal(IWin32Window owner, bool allowMultipleInstances, out bool isModal)
        {
            isModal = false;
            // Any Form owner becomes Owner, whether or not it is modal.
            if (owner is Form)
            {
                Owner = owner as Form;
            }
            if (owner is Form && (owner as Form).Modal)
            {
                isModal = true;
                // A modal owner makes this form modal too; ShowDialog returns only after it
                // closes.
                ShowDialog(owner);
            }
            else
            {
                // A non-modal or non-Form owner shows the form through CUSIMDI with the given
                // multiple-instance setting.
                CUSIMDI.ShowForm(this, allowMultipleInstances);
            }
        }
        #endregion CUSIMDI sharing

        public override void UnloadPresenter(bool? result)
        {
            RequestClose(result);
        }

        private void RequestClose(bool? result)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the caller's thread waits until the close has run on
                // the UI thread.
                Invoke(new Action<bool?>(OnRequestClose), new object[] { result });
                return;
            }
            OnRequestClose(result);
        }

        /// <summary>
        /// Derived forms can override how a close request is handled; the result value is not used
        /// here.
        /// </summary>
        public virtual void OnRequestClose(bool? result)
        {
            Close();
        }

        #region ICustomNameForm Implementation
        /// <summary>
        /// Reads Text through the IUmsViewPresenter interface rather than directly from the form.
        /// </summary>
        public string CustomName { get { return ((IUmsViewPresenter)this).Text; } }
        #endregion
    }
}
