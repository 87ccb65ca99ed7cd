/*
 * Base view model for a form or dialog. It tracks its owner window in either WPF or Windows Forms,
 * controls when validation messages are shown, and counts requests for a wait cursor. The indexer
 * hides errors until IsValidating is turned on, and then every property is announced again so
 * bindings pick up the errors. The owner set through OwnerWindow or OwnerForm drives OwnerHandle,
 * OwnerBounds and the helpers that pass ownership to child windows and child view models; the WPF
 * window wins whenever both are set. Closing is requested through RequestClose, and form-closed
 * notifications arrive through an explicit interface method that forwards to an overridable hook.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using static NORDABEX.UMS.Client.Utils.Extensions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels
{
    public abstract class FormViewModelBase : ViewModelBase, IUmsFormViewModel
    {
        #region private variables
        private Boolean _IsValidating;
        private Boolean _IsFormActive;
        #endregion

        public override String this[String columnName]
        {
            get
            {
                // Error text from the base indexer is returned only while validating. Otherwise
                // every column reports an empty string, which binding treats as no error.
                return IsValidating ? base[columnName] : String.Empty;
            }
        }

        public virtual Boolean IsValidating
        {
            get { return _IsValidating; }
            set
            {
                if ( _IsValidating != value )
                {
                    _IsValidating = value;
                    // Announcing every property again makes the view re-query the indexer, so
                    // errors appear or disappear as soon as validation is switched.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Counts outstanding wait-cursor requests, so callers must pair each true with a false.
        /// For example, two overlapping operations take the count to 2; after one finishes it is 1,
        /// and the cursor still shows.
        /// </summary>
        private Int32 _UseWaitCursor;

        public Boolean UseWaitCursor
        {
            get { return _UseWaitCursor > 0; }
            set
            {
                if ( value )
                {
                    Interlocked.Increment( ref _UseWaitCursor );
                }
                else
                {
                    Interlocked.Decrement( ref _UseWaitCursor );
                }

                // This is raised on every set, even when the true/false value seen by the view
                // does not change.
                OnPropertyChanged( () => UseWaitCursor );
            }
        }

        private IWin32Window _OwnerForm;
        public virtual IWin32Window OwnerForm
        {
            get { return _OwnerForm; }
            set { _OwnerForm = value; }
        }

        private Window _OwnerWindow;
        public virtual Window OwnerWindow
        {
            get { return _OwnerWindow; }
            set { _OwnerWindow = value; }
        }

        public IWin32Window OwnerHandle
        {
            get
            {
                return GetOwnerHandle();
            }
        }

        public IntPtr OwnerHandlePtr
        {
            get
            {
                // Returns zero when neither owner yields a handle.
                return OwnerHandle == null ? IntPtr.Zero : OwnerHandle.Handle;
            }
        }

        public System.Drawing.Rectangle OwnerBounds
        {
            get
            {
                // The WPF window is preferred. Its double-valued position and size are converted
                // with Convert.ToInt32, which rounds to the nearest integer.
                if ( OwnerWindow != null )
                {
                    var window = OwnerWindow;
                    return
                        new System.Drawing.Rectangle(
                            new System.Drawing.Point( Convert.ToInt32( window.Left ), Convert.ToInt32( window.Top ) ),
                            new System.Drawing.Size( Convert.ToInt32( window.Width ), Convert.ToInt32( window.Height ) ) );
                }

                if ( OwnerForm != null )
                {
                    // FromHandle finds a control only for a handle that belongs to a Windows Forms
                    // control in this process; otherwise an empty rectangle is returned.
                    var form = System.Windows.Forms.Control.FromHandle( OwnerForm.Handle );
                    return form != null
                        ? new System.Drawing.Rectangle( form.Location, form.Size )
                        : new System.Drawing.Rectangle();
                }

                return new System.Drawing.Rectangle();
            }
        }

        public String FormText
        {
            get { return GetFormText(); }
        }

        public virtual Boolean IsFormActive
        {
            get { return _IsFormActive; }
            set
            {
                if ( _IsFormActive == value ) return;
                _IsFormActive = value;
                OnPropertyChanged( () => IsFormActive );
            }
        }

        public event EventHandler<RequestCloseEventArgs> RequestClose;

        #region protected members

        protected void SetSameOwner( IUmsFormViewModel SubFormViewModel )
        {
            SubFormViewModel.OwnerForm = OwnerForm;
            SubFormViewModel.OwnerWindow = OwnerWindow;
        }

        protected void SetWindowOwner( Window Window )
        {
            // A WPF owner is set directly and ends the method. Only when there is none is the
            // Windows Forms owner passed on, and only to windows that implement INordabexWindow.
            if ( OwnerWindow != null )
            {
                Window.Owner = OwnerWindow;
                return;
            }
            
            if ( OwnerForm != null && Window is INordabexWindow )
                ( (INordabexWindow) Window ).OwnerForm = OwnerForm;
        }

        protected virtual void ClearSameOwner( IUmsFormViewModel SubFormViewModel )
        {
            SubFormViewModel.OwnerForm = null;
            SubFormViewModel.OwnerWindow = null;
        }

        protected virtual void ClearWindowOwner( Window Window )
        {
            // This keeps the INordabexWindow Windows Forms owner and clears only the WPF owner.
            Window.Owner = null;
            if ( Window is INordabexWindow )
                ( (INordabexWindow) Window ).OwnerForm = OwnerForm;
        }

        protected IWin32Window GetOwnerHandle()
        {
            // The WPF window counts only if it also implements IWin32Window and already has a
            // non-zero handle. Otherwise the Windows Forms owner is returned, or null if there is
            // none.
            var w = OwnerWindow as IWin32Window;
            if ( w != null && w.Handle != IntPtr.Zero )
                return w;

            if ( OwnerForm != null )
                return OwnerForm;

            return null;
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void RaiseRequestClose( Boolean? DialogResult = null )
        {
            RequestClose.Raise( this, new RequestCloseEventArgs( DialogResult ) );
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected virtual void OnFormClosed( object sender, FormClosingEventArgs e )
        {
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected virtual string GetFormText()
        {
            return String.Empty;
        }

        #endregion

        /// <summary>
        /// The method is an explicit implementation so the hook can stay protected; overrides of
        /// OnFormClosed receive the closing notification.
        /// </summary>
        void IUmsFormViewModel.HandleFormClosed( object sender, FormClosingEventArgs e )
        {
            OnFormClosed( sender, e );
        }
    }
}
