/*
 * Base view model for editing a role. It holds the role being edited and an optional role to clone
 * from, and loads form data either on the calling thread or on a background thread. Setting either
 * role property detaches the old value and attaches the new one through overridable hooks under a
 * lock, then raises change notifications after the lock is released. Initialization bumps a busy
 * counter, shows a wait cursor, and fetches prepopulation data from the remote administration
 * service unless it is passed in. It hands that data to InitializeCore, and its finally block
 * clears the busy state and raises Initialized.
 */
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Admin.Security;
using System;
using System.Linq.Expressions;
using System.Threading;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Roles
{
    public abstract class EditRoleViewModelBase : FormViewModelBase
    {
        #region Fields (Private)

        private readonly object ActiveRoleLock = new object();
        private readonly object CloneSourceLock = new object();
        /// <summary>
        /// Counter rather than a flag, so overlapping initializations stay busy until the last one
        /// ends: two starts give 2, one end gives 1, and IsInitializing is still true.
        /// </summary>
        private int _IsInitializing;
        private RoleViewModel _ActiveRole;
        private RoleViewModel _CloneSource;

        #endregion Fields (Private)

        #region Properties (Public)

        public RoleViewModel ActiveRole
        {
            get
            {
                lock (ActiveRoleLock)
                    return _ActiveRole;
            }
            set
            {
                lock (ActiveRoleLock)
                {
                    // Assigning the same instance returns early, so no hooks run and no change
                    // notification is raised.
                    if (_ActiveRole == value)
                        return;

                    // The old role is detached before the new one is stored, so its hook sees it
                    // while it is still current.
                    if (_ActiveRole != null)
                        DetachRole(_ActiveRole);

                    _ActiveRole = value;

                    if (_ActiveRole != null)
                        AttachRole(_ActiveRole);
                }

                // Raised outside the lock, so handlers run after the swap is complete.
                OnActiveRoleChanged();
            }
        }

        public bool IsNew
        {
            get
            {
                var role = ActiveRole;
                // A null role gives false, and a role with RoleID zero or below counts as new.
                return role != null && !(role.RoleID > 0);
            }
        }

        public RoleViewModel CloneSource
        {
            get { return _CloneSource; }
            set
            {
                lock (CloneSourceLock)
                {
                    if (_CloneSource == value)
                        return;

                    if (_CloneSource != null)
                        DetachCloneSource(_CloneSource);

                    _CloneSource = value;

                    if (_CloneSource != null)
                        AttachCloneSource(_CloneSource);
                }

                this.OnPropertyChanged(() => CloneSource);
            }
        }

        public virtual bool IsInitializing
        {
            get { return _IsInitializing > 0; }
            set
            {
                // Each true must later be matched by a false. A notification fires on every set,
                // even when the busy state does not change.
                if (value == true)
                    Interlocked.Increment(ref _IsInitializing);
                else
                    Interlocked.Decrement(ref _IsInitializing);

                OnIsInitializingChanged();
            }
        }

        #endregion Properties (Public)

        #region Events (Public)

        public event EventHandler Initialized;

        #endregion Events (Public)

        #region Methods (Protected)

        protected virtual void OnIsInitializingChanged()
        {
            this.OnPropertyChanged(() => IsInitializing);
        }

        /// <summary>
        /// IsNew and FormText are derived from ActiveRole, so they are notified along with it.
        /// </summary>
        protected virtual void OnActiveRoleChanged()
        {
            this.OnPropertyChanged(() => ActiveRole);
            this.OnPropertyChanged(() => IsNew);
            this.OnPropertyChanged(() => FormText);
        }

        public void Initialize()
        {
            IsInitializing = true;
            UseWaitCursor = true;
            try
            {
                // Exceptions from the remote call propagate to the caller after the finally block
                // has run.
                PrePopulateEditRole result = RemoteObjects.Invoke<IAdministration, PrePopulateEditRole>(r => r.PrePopulateEditRole());

                InitializeCore(result);
            }
            finally
            {
                UseWaitCursor = false;
                IsInitializing = false;

                // Initialized is raised even when loading throws, so listeners cannot assume data
                // arrived.
                this.RaiseEvent(Initialized);
            }
        }

        /// <summary>
        /// Same sequence as the parameterless overload, but uses the given data and makes no remote
        /// call.
        /// </summary>
        public void Initialize(PrePopulateEditRole Prepopulate)
        {
            IsInitializing = true;
            UseWaitCursor = true;
            try
            {
                InitializeCore(Prepopulate);
            }
            finally
            {
                UseWaitCursor = false;
                IsInitializing = false;

                this.RaiseEvent(Initialized);
            }
        }
        public void InitializeAsync()
        {
            // A background thread does not keep the process alive. TryInitialize catches the
            // errors, since an exception escaping a thread would end the process.
            Thread thrd = new Thread(new ThreadStart(TryInitialize)) { IsBackground = true };
            thrd.Start();
        }

        public void InitializeAsync(PrePopulateEditRole Prepopulate)
        {
            Thread thrd = new Thread(new ParameterizedThreadStart(TryInitialize)) { IsBackground = true };
            thrd.Start(Prepopulate);
        }

        /// <summary>
        /// FacadeException is shown as it is, and any other exception is shown as an unhandled
        /// error.
        /// </summary>
        private void TryInitialize()
        {
            try
            {
                Initialize();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Unhandled);
            }
        }

        private void TryInitialize(object state)
        {
            try
            {
                var result = state as PrePopulateEditRole;
                // When state is null or of another type, it is reported as an unhandled error;
                // Initialize is not called, so Initialized is not raised.
                if (result == null)
                    throw new ArgumentException("Type mismatch", "state");

                Initialize(result);
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Unhandled);
            }
        }

        /// <summary>
        /// The default does nothing. When it is called via InitializeAsync, overrides run on the
        /// background thread.
        /// </summary>
        protected virtual void InitializeCore(PrePopulateEditRole Prepopulate)
        {
        }

        #endregion Methods (Protected)

        #region Methods (Private)

        private void AttachRole(RoleViewModel Role)
        {
            // The ActiveRole setter only calls this with a non-null role.
            if (Role == null)
                throw new ArgumentNullException("Role");

            OnAttachRole(Role);
        }

        private void DetachRole(RoleViewModel Role)
        {
            if (Role == null)
                throw new ArgumentNullException("Role");

            OnDetachRole(Role);
        }

        private void AttachCloneSource(RoleViewModel CloneSource)
        {
            if (CloneSource == null)
                throw new ArgumentNullException("CloneSource");

            OnAttachCloneSource(CloneSource);
        }

        private void DetachCloneSource(RoleViewModel CloneSource)
        {
            if (CloneSource == null)
                throw new ArgumentNullException("CloneSource");

            OnDetachCloneSource(CloneSource);
        }

        /// <summary>
        /// The attach and detach hooks run while the matching property lock is held.
        /// </summary>
        protected virtual void OnAttachRole(RoleViewModel Role)
        {
        }

        protected virtual void OnDetachRole(RoleViewModel Role)
        {
        }

        protected virtual void OnAttachCloneSource(RoleViewModel CloneSource)
        {
        }

        protected virtual void OnDetachCloneSource(RoleViewModel CloneSource)
        {
        }

        #endregion Methods (Private)
    }
}
