/*
 * Adds an initialize-then-refresh lifecycle to the form view model and runs each phase either on
 * the calling thread or on a new background thread. Initialize and every refresh take the same
 * RefreshLock, so they never overlap, and both phases raise the IsRefreshing and UseWaitCursor
 * counters while they run. Each RefreshAsync call tags its state with a fresh Guid and records it
 * as ActiveRefreshGuid. A worker whose Guid is no longer the active one gives up, so only the
 * latest request does its work. Subclasses fill in InitializeCore, GetRefreshStateCore and
 * RefreshCore, and exceptions on background threads are shown in a message box instead of being
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using static NORDABEX.UMS.Client.Utils.Extensions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels
{
    public abstract class InitFormViewModelBase : FormViewModelBase, IInitFormViewModel
    {
        #region private variables

        /// <summary>
        /// These are counters rather than flags, so nested or overlapping phases keep the property
        /// true until each one has ended.
        /// </summary>
        private Int32 _IsRefreshing;
        private Int32 _IsInitializing;

        #endregion

        #region public properties

        public Boolean IsInitializing 
        {
            get { return _IsInitializing > 0; }
            private set
            {
                if ( value )
                {
                    Interlocked.Increment( ref _IsInitializing );
                }
                else
                {
                    Interlocked.Decrement( ref _IsInitializing );
                }

                OnIsInitializingChanged();
            }
        }

        public Boolean IsRefreshing
        {
            get { return _IsRefreshing > 0; }
            private set 
            {
                if ( value )
                {
                    Interlocked.Increment( ref _IsRefreshing );
                }
                else
                {
                    Interlocked.Decrement( ref _IsRefreshing );
                }

                OnIsRefreshingChanged();
            }
        }


        #endregion

        #region protected properties

        private Guid _ActiveRefreshGuid;
        protected Guid ActiveRefreshGuid
        {
            get { return _ActiveRefreshGuid; }
            private set
            {
                _ActiveRefreshGuid = value; 
            }
        }

        #endregion

        #region Events

        public event EventHandler<InitEventArgs> Initialized;

        #endregion

        protected readonly object RefreshLock = new object();

        #region Constructors

        protected InitFormViewModelBase()
        {
            _ActiveRefreshGuid = Guid.Empty;
        }

        #endregion

        #region public methods

        public void InitializeAsync()
        {
            InitializeAsync( null );
        }

        public void InitializeAsync( object state )
        {
            // A background thread does not keep the process alive when the application exits.
            var t = new Thread( TryInitializeAsync ) { IsBackground = true };
            t.Start( state );
        }


        private void TryInitializeAsync( object state )
        {
            // An unhandled exception on a raw thread would end the process, so failures here are
            // reported to the user instead.
            try
            {
                Initialize( state );
            }
            catch ( FacadeException fex )
            {
                this.ShowMessageBox( fex );
            }
            catch ( Exception ex )
            {
                this.ShowMessageBox( ex, default( ErrorType ) );
            }
        }

        public void Initialize()
        {
            Initialize(null);
        }

        public void Initialize( object state )
        {
            Exception exception = null;
            try
            {
                // Refreshes use the same lock, so an initialization waits for a running refresh to
                // finish and holds off new ones until it is done.
                lock ( RefreshLock )
                {
                    IsInitializing = true;
                    IsRefreshing = true;
                    UseWaitCursor = true;

                    try
                    {
                        InnerInitialize( state );
                    }
                    finally
                    {
                        // The counters are released in reverse order even when InnerInitialize
                        // throws.
                        UseWaitCursor = false;
                        IsRefreshing = false;
                        IsInitializing = false;
                    }
                }
            }
            catch ( Exception ex )
            {
                //we need to capture the exception to pass it to the event that is raised at this point..
                exception = ex;

                //Need to rethrow, otherwise will continue as if no error occurred.
                throw;
            }
            finally
            {
                //Have to raise event outside of the lock. we don't want to hold the lock while running event code
                //that could potentially lock something else when in turn something else is calling the refresh code.
                Initialized.Raise( this, new InitEventArgs( exception ) );
            }
            
        }

        private void InnerInitialize( object state )
        {
            InitializeCore( state );
        }

        protected virtual void InitializeCore( object state )
        {
        }

        #endregion

        #region Data Refresh members

        public void RefreshAsync()
        {
            RefreshAsync( null );
        }

        public void RefreshAsync( object state )
        {
            IList<Object> collection;
            // The state is built on the calling thread, so ActiveRefreshGuid changes before the
            // worker starts. A false result from the subclass cancels the refresh and leaves the
            // active Guid unchanged.
            if ( !GetRefreshState( state, out collection ) ) return;
            var t = new Thread( TryRefreshCore ) { IsBackground = true };
            // The worker receives an array whose last element is the Guid.
            t.Start( collection.ToArray() );
        }

        private Boolean GetRefreshState( object inParam, out IList<object> collection )
        {
            IEnumerable<object> list;
            if ( !GetRefreshStateCore( inParam, out list ) )
            {
                collection = null;
                return false;
            }

            //Collection to use when creating the state that gets passed to the refresh worker thread.
            Guid guid = Guid.NewGuid();
            ActiveRefreshGuid = guid;
            collection = new List<object>();
            // For example, the default GetRefreshStateCore with state S yields [S, guid], and a
            // null list yields just [guid].
            if ( list != null ) collection.AddRange( list );
            collection.Add( guid );
            return true;
        }

        protected virtual Boolean GetRefreshStateCore( Object inParam, out IEnumerable<Object> stateItems )
        {
            // A null inParam still produces a one-element array that holds null.
            stateItems = new object[] { inParam };
            return true;
        }

        private void TryRefreshCore( object state )
        {
            try
            {
                InnerTryRefresh( state );
            }
            catch ( FacadeException fex )
            {
                this.ShowMessageBox( fex );
            }
            catch ( Exception ex )
            {
                this.ShowMessageBox( ex, default( ErrorType ) );
            }
        }

        private void InnerTryRefresh( object state )
        {
            //View model is being disposed, so we abort..
            if ( IsDisposed || IsDisposing ) return;

            var collection = state as object[];
            if ( collection == null || collection.Length < 1 ) throw new ArgumentException( "Type mismatch", "state" );

            //just a quick early exit point to avoid taking the lock if not needed
            Guid guid = (Guid) collection.Last();
            // For example, if requests A and B are made quickly, A's worker sees B's Guid as
            // active and returns without waiting for the lock.
            if ( ActiveRefreshGuid != guid ) return;

            lock ( RefreshLock )
            {
                IsRefreshing = true;
                UseWaitCursor = true;
                try
                {
                    // The Guid is checked again inside the lock because a newer RefreshAsync may
                    // have run while this thread waited. The counters set just above are still
                    // released by the finally block.
                    if ( ActiveRefreshGuid != guid ) return;
                    RefreshCore( collection );
                }
                finally
                {
                    IsRefreshing = false;
                    UseWaitCursor = false;
                }
            }
        }

        /// <summary>
        /// Receives the full state array, including the trailing Guid.
        /// </summary>
        protected virtual void RefreshCore( object[] state )
        {
        }
        #endregion

        #region INotifyPropertyChanged members

        protected virtual void OnIsInitializingChanged()
        {
            OnPropertyChanged( () => IsInitializing );
        }

        protected virtual void OnIsRefreshingChanged()
        {
            OnPropertyChanged( () => IsRefreshing );
        }

        #endregion
    }
}
