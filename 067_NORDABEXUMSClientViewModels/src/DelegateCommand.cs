/*
 * Two ICommand implementations that forward CanExecute and Execute to delegates given at
 * construction. The generic form casts the command parameter to T with 'as', so a parameter of
 * another type reaches the delegates as null. It raises its own CanExecuteChanged and moves onto
 * SyncObject's thread when needed. The non-generic form accepts either parameterless or
 * object-taking delegates and leaves change notification to WPF's CommandManager, so commands are
 * re-evaluated on RequerySuggested or through InvalidateRequerySuggested. A missing execute
 * delegate makes Execute do nothing, and a missing can-execute delegate means the command is
 * always enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels.Utils;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// Class to wrap a delegate implementation of the ICommand. It allows us to encapsulate 
    /// just enough of the command implementation so that it is not a pain in the butt to make use of it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public class DelegateCommand<T> : IDelegateCommand where T: class
    {
        private Action<T> _ExecuteMethod = null;
        protected Action<T> ExecuteMethod
        {
            get { return _ExecuteMethod; }
            set { _ExecuteMethod = value; }
        }

        Func<T, Boolean> _CanExecuteMethod = null;
        protected Func<T, Boolean> CanExecuteMethod
        {
            get { return _CanExecuteMethod; }
            set { _CanExecuteMethod = value; }
        }

        private ISynchronizeInvoke _SyncObject;
        public virtual ISynchronizeInvoke SyncObject
        {
            get { return _SyncObject; }
            set { _SyncObject = value; }
        }

        #region ICommand members

        public event EventHandler CanExecuteChanged;

        #endregion
        
        #region Overloaded Constructors

        public DelegateCommand()
            : this((Action<T>)null, null)
        {
        }

        public DelegateCommand( Action<T> ExecuteMethod )
            : this( ExecuteMethod, null )
        {
        }

        public DelegateCommand( Action<T> ExecuteMethod, Func<T, Boolean> CanExecuteMethod )
        {
            _ExecuteMethod = ExecuteMethod;
            _CanExecuteMethod = CanExecuteMethod;
            // Every instance starts with the shared default sync object, and callers may replace
            // it through SyncObject.
            _SyncObject = ViewModelUtils.DefaultSyncObject;
        } 
        #endregion

        #region ICommand members

        Boolean ICommand.CanExecute( Object parameter )
        {            
            // A null can-execute delegate means the command is always enabled, and a parameter
            // that is not a T is passed as null.
            return CanExecuteMethod == null || CanExecuteMethod( parameter as T ); 
        }

        /// <summary>
        /// Called when the CommandBinding of a specific Button is executed.
        /// </summary>
        void ICommand.Execute( Object parameter )
        {
            // The delegate is copied to a local, so the null check and the call see the same
            // delegate even if ExecuteMethod is reassigned in between.
            var method = ExecuteMethod;
            if ( method != null ) method( parameter as T );
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Raises the CanExecuteChanged EventHandler. This will cause the CanExecute method of the connected Command object to be reevaluated
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            var syncObject = SyncObject;
            // When the sync object reports that the caller is on another thread, the event goes
            // through its synchronous Invoke so handlers run on the owning thread. With no sync
            // object, the event is raised directly on the calling thread.
            if ( null != syncObject && syncObject.InvokeRequired )
            {
                syncObject.Invoke( new Action( DoRaiseCanExecuteChanged ), null );
                return;
            }

            DoRaiseCanExecuteChanged();
        }

        private void DoRaiseCanExecuteChanged()
        {
            this.RaiseEvent( CanExecuteChanged );
        }

        #endregion
    }

    [System.Diagnostics.DebuggerStepThrough]
    public class DelegateCommand : ICommand
    {
        protected Action ExecuteMethod { get; set; }
        protected Func<Boolean> CanExecuteMethod { get; set; }

        protected Action<Object> ExecuteMethodEx { get; set; }
        protected Func<Object, Boolean> CanExecuteMethodEx { get; set; }

        public virtual ISynchronizeInvoke SyncObject { get; set; }

        #region ICommand Members

        /// <summary>
        /// Gets the pass through event to TheCommandManager and WPF.
        /// </summary> 
        public event EventHandler CanExecuteChanged
        {
            // There is no backing event here. Handlers subscribe to
            // CommandManager.RequerySuggested, so this command cannot raise CanExecuteChanged for
            // itself alone.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        #endregion

        #region Overloaded Constructors

        public DelegateCommand()
            : this((Action)null, null)
        {
        }

        public DelegateCommand( Action ExecuteMethod )
            : this( ExecuteMethod, null )
        {
        }

        public DelegateCommand( Action ExecuteMethod, Func<Boolean> CanExecuteMethod )
        {
            this.ExecuteMethod = ExecuteMethod;
            this.CanExecuteMethod = CanExecuteMethod;
            SyncObject = ViewModelUtils.DefaultSyncObject;
        }

        /// <summary>
        /// Chaining to the parameterless-delegate constructor sets both plain delegates to null and
        /// assigns the default sync object, so CanExecute and Execute fall through to these
        /// object-taking delegates.
        /// </summary>
        public DelegateCommand(Action<Object> executeMethod, Func<Object, Boolean> canExecuteMethod)
            : this((Action)null, null)
        {
            ExecuteMethodEx = executeMethod;
            CanExecuteMethodEx = canExecuteMethod;
        }

        #endregion

        #region ICommand members

        public Boolean CanExecute( Object parameter )
        {
            // The parameterless delegate wins when it is present. Otherwise the object-taking one
            // is consulted, and if neither exists the command is enabled.
            if ( CanExecuteMethod != null ) return CanExecuteMethod();
            return CanExecuteMethodEx == null || CanExecuteMethodEx(parameter);
        }

        /// <summary>
        /// Called when the CommandBinding of a specific Button is executed.
        /// </summary>
        void ICommand.Execute( Object parameter )
        {
            // This uses the same precedence as CanExecute: the parameterless delegate runs if it
            // is set, otherwise the object-taking one receives the raw parameter, and with neither
            // nothing happens.
            var method = this.ExecuteMethod;
            if (method != null) method();
            else
            {
                if (ExecuteMethodEx != null) ExecuteMethodEx(parameter);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Invokes RequerySuggested on CommandManager, Causing ReevaluateCanExecute
        /// </summary>
        public static void InvalidateRequerySuggested()
        {
            // This affects every command listening to RequerySuggested, not just this one.
            CommandManager.InvalidateRequerySuggested();
        }
        #endregion
    }
}
