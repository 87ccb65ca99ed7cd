using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.ViewModels
{
	/// <summary>
	/// An ancestor class to all UMS ViewModels.  Adds support for additional <see cref="INotifyPropertyChanged"/>
	/// events, errors and model object capabilties.
	/// </summary>
	[Serializable, DebuggerStepThrough]
	public abstract class ViewModelBase : IUmsViewModel
	{
		private bool _IsDebugMode;

		/// <summary>
		/// Gets whether the Debug Mode is on or off.
		/// </summary>
		public bool IsDebugMode { get { return _IsDebugMode; } }

		/// <summary>
		/// Disposable token returned by DeferUpdate; the first Dispose raises OnDisposed and later
		/// calls do nothing, so one token can end only one update scope.
		/// </summary>
		protected internal class HaltUpdate : IDisposable
		{
			public bool IsDisposed { get; private set; }

			public void Dispose()
			{
				// The guard keeps a repeated Dispose from decrementing the update counter twice
				// and unbalancing other open scopes.
				if (IsDisposed)
					return;

				IsDisposed = true;
				OnDisposed?.Invoke();
			}

			public event Action OnDisposed;
		}

		/// <summary>
		/// Gets whether the current ViewModel has made updates that need to be saved.
		/// The tracking can be partially disregarded by setting IgnoreHasChanges when the
		/// OnPropertyChanged method is called.
		/// </summary>
		private bool _HasChanges;
		/// <summary>
		/// Only the private setter and ResetHasChanges change this flag, and a notification goes
		/// out only on a real transition, so setting true twice raises one event.
		/// </summary>
		public virtual bool HasChanges
		{
			get
			{
				return _HasChanges;
			}
			private set
			{
				if (_HasChanges != value)
				{
					_HasChanges = value;
					RaisePropertyChanged(() => HasChanges);
				}
			}
		}

		/// <summary>
		/// Indicates if the ViewModel is in the process of updating its source object.
		/// If running on an separate thread, this should callback using the SyncObject if set
		/// otherwise Invoke is the only call that should be sued to set properties that are
		/// updated from a BackgroundWorker thread.
		/// </summary>
		private int _isUpdating;
		/// <summary>
		/// A counter rather than a flag lets DeferUpdate scopes nest: two open tokens give 2, and
		/// IsUpdating stays true until both are disposed.
		/// </summary>
		public bool IsUpdating
		{
			get { return _isUpdating > 0; }
			private set
			{
				// Interlocked keeps the count right when tokens are created or disposed on
				// different threads; the counter has no floor, so an extra false would drive it
				// below zero.
				if (value)
					Interlocked.Increment(ref _isUpdating);
				else
					Interlocked.Decrement(ref _isUpdating);
			}
		}

		/// <summary>
		/// Gets whether the current ViewModel has been disposed.
		/// </summary>
		public bool IsDisposed { get; private set; }

		/// <summary>
		/// Gets whether the current ViewModel is being disposed.
		/// </summary>
		public bool IsDisposing { get; private set; }

		/// <summary>
		/// Indicates the current object used to provide synchronization to calls made by using either
		/// Invoke or BeginInvoke.
		/// </summary>
		[NonSerialized]
		private ISynchronizeInvoke _SyncObject;

		public virtual ISynchronizeInvoke SyncObject
		{
			get { return this._SyncObject; }
			set { this._SyncObject = value; }
		}

		public virtual ViewModelBase Self
		{
			get { return this; }
		}

		/// <summary>
		/// Notifies bound controls that Error and HasErrors properties have changed.
		/// </summary>
		private bool _RaiseIDataErrorInfoPropertiesOnChange;
		/// <summary>
		/// When set, every OnPropertyChanged also raises Error, HasErrors and IsValid so bound
		/// controls re-read validation state.
		/// </summary>
		protected bool RaiseIDataErrorInfoPropertiesOnChange
		{
			get
			{
				return _RaiseIDataErrorInfoPropertiesOnChange;
			}
			set
			{
				if (_RaiseIDataErrorInfoPropertiesOnChange == value)
					return;

				_RaiseIDataErrorInfoPropertiesOnChange = value;
			}
		}

		protected readonly DataAnnotationSupport DataAnnotationSupport;

		/// <summary>
		/// Gets whether the data validation is enabled.
		/// </summary>
		public virtual bool IsDataAnnotationValidationEnabled
		{
			get
			{
				return DataAnnotationSupport.IsEnabled;
			}
			set
			{
				DataAnnotationSupport.IsEnabled = value;
			}
		}

		public virtual bool HasErrors
		{
			get
			{
				return !String.IsNullOrEmpty(Error);
			}
		}

		public virtual string Error
		{
			get
			{
				// The indexer with an empty column name is used as the object-level error, so
				// HasErrors and IsValid follow whatever the indexer returns for that key.
				return this[String.Empty];
			}
		}

		private ViewModelException _exceptions;

		public virtual string this[string columnName]
		{
			get
			{
				// While NotifyExceptions is running, the pushed error table takes precedence over
				// data annotation validation; a name absent from that table gives null, not the
				// annotation result.
				if (_exceptions != null)
					return _exceptions[columnName];

				return DataAnnotationSupport[columnName];
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Constructs a ViewModelBase instance.
		/// </summary>
		[DebuggerStepThrough]
		protected ViewModelBase()
		{
			_IsDebugMode = false;
			DataAnnotationSupport = new DataAnnotationSupport(this);
			// Property notifications are marshalled through this object; null means handlers
			// always run on the calling thread.
			_SyncObject = ViewModelUtils.DefaultSyncObject;
		}

		/// <summary>
		/// Provides an IDisposable access for client consumers to update the ViewModel with defered property changes.
		/// Disposing this object enables the notifying the ViewModel that updates are complete.
		/// </summary>
		/// <returns>Disposable object used to end bulk updates.</returns>
		[DebuggerStepThrough]
		public IDisposable DeferUpdate()
		{
			// The counter goes up before the token exists, so every caller must dispose the
			// returned token or HasChanges tracking stays suspended.
			IsUpdating = true;
			HaltUpdate halt = new HaltUpdate();
			halt.OnDisposed += () => IsUpdating = false;
			return halt;
		}

		/// <summary>
		/// Resets the ViewModel such that the current state is unchanged.
		/// </summary>
		[DebuggerStepThrough]
		public virtual void ResetHasChanges()
		{
			HasChanges = false;
		}

		/// <summary>
		/// Sets the HasChanges flag to true, indicating a change has occured within the ViewModel.
		/// </summary>
		protected virtual void SetHasChanges()
		{
			// Changes made inside a DeferUpdate scope never mark the view model dirty.
			if (!IsUpdating)
				HasChanges = true;
		}

		/// <summary>
		/// Notifies the consumers that the properties have changed.
		/// </summary>
		[DebuggerStepThrough]
		public virtual void NotifyAllPropertiesChanged()
		{
			// An empty property name tells WPF and Windows Forms bindings that every property
			// changed, and it also sets HasChanges unless updating.
			OnPropertyChanged(String.Empty);
		}

		/// <summary>
		/// Raises the PropertyChanged event of the ViewModel.
		/// </summary>
		/// <param name="PropertyName">Name of the changed property</param>
		[DebuggerStepThrough]
		protected virtual void OnPropertyChanged([CallerMemberName] string PropertyName = null)
		{
			OnPropertyChanged(PropertyName, false);
		}

		[DebuggerStepThrough]
		protected virtual void OnPropertyChanged(string PropertyName, bool IgnoreHasChanges)
		{
			// The dirty flag is set before the event is raised, so handlers of the change already
			// see HasChanges true.
			if (!IgnoreHasChanges)
				if (!HasChanges && !IsUpdating)
					HasChanges = true;

			RaisePropertyChanged(PropertyName);

			if (RaiseIDataErrorInfoPropertiesOnChange)
			{
				RaisePropertyChanged("Error");
				RaisePropertyChanged("HasErrors");
				RaisePropertyChanged("IsValid");
			}
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event of the ViewModel.
		/// </summary>
		/// <typeparam name="T">Return type of property to notify</typeparam>
		/// <param name="PropertyExpression">Expression referring to the property</param>
		[DebuggerStepThrough]
		protected virtual void OnPropertyChanged<T>(Expression<Func<T>> PropertyExpression)
		{
			OnPropertyChanged(PropertyExpression.GetPropertyName());
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event of the ViewModel.
		/// </summary>
		/// <typeparam name="T">Return type of property to notify</typeparam>
		/// <param name="PropertyExpression">Expression referring to the property</param>
		/// <param name="IgnoreHasChanges">True to avoid having the <see cref="HasChanges"/> set to true due to this change.</param>
		[DebuggerStepThrough]
		protected virtual void OnPropertyChanged<T>(Expression<Func<T>> PropertyExpression, bool IgnoreHasChanges)
		{
			OnPropertyChanged(PropertyExpression.GetPropertyName(), IgnoreHasChanges);
		}

		[DebuggerStepThrough]
		private void RaisePropertyChanged<T>(Expression<Func<T>> PropertyExpression)
		{
			RaisePropertyChanged(PropertyExpression.GetPropertyName());
		}

		[DebuggerStepThrough]
		private void RaisePropertyChanged(string PropertyName)
		{
			// Every PropertyChanged event goes through SyncObject, so handlers run on the UI
			// thread when one is set and a cross-thread call is needed.
			Invoke<string>(_RaisePropertyChanged, PropertyName);
		}

		[DebuggerStepThrough]
		private void _RaisePropertyChanged(string PropertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
		}

		/// <summary>
		/// Raises the PropertyChanging event of the ViewModel.
		/// </summary>
		/// <param name="PropertyName">Name of the changing property</param>
		[DebuggerStepThrough]
		protected virtual void OnPropertyChanging([CallerMemberName] string PropertyName = null)
		{
			// Unlike PropertyChanged, this event is raised directly on the calling thread without
			// SyncObject marshalling.
			PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(PropertyName));
		}

		/// <summary>
		/// Raises the PropertyChanging event of the ViewModel.
		/// </summary>
		/// <typeparam name="T">Return type of property to notify</typeparam>
		/// <param name="PropertyExpression">Expression referring to the property</param>
		[DebuggerStepThrough]
		protected virtual void OnPropertyChanging<T>(Expression<Func<T>> PropertyExpression)
		{
			OnPropertyChanging(PropertyExpression.GetPropertyName());
		}

		/// <summary>
		/// Executes the specified delegate using a Invoke, if available.
		/// </summary>
		/// <param name="method">A System.Delegate that contains a method to call.</param>
		/// <param name="args">An array of objects to pass as arguments to the given method.</param>
		/// <returns>The return value from the delegate being invoked or null if the delegate does not return a value.</returns>
		protected internal object Invoke(Delegate method, params object[] args)
		{
			ISynchronizeInvoke so = this.SyncObject;
			// Invoke blocks the caller until the delegate finishes on the sync thread; otherwise
			// DynamicInvoke runs it here and wraps any exception in TargetInvocationException.
			if (so != null && so.InvokeRequired)
				return so.Invoke(method, args);
			return method.DynamicInvoke(args);

		}

		protected internal T Invoke<T>(Delegate method, params object[] args)
		{
			return (T)Invoke(method, args);
		}

		/// <summary>
		/// Executes the specified delegate using a Invoke, if available.
		/// </summary>
		/// <param name="method">A System.MethodInvoker that contains a method to call.</param>
		protected internal void InvokeExpression(MethodInvoker method)
		{
			ISynchronizeInvoke so = this.SyncObject;
			if (so != null && so.InvokeRequired)
				so.Invoke(method, null);
			else
				method();
		}

		protected internal void Invoke(Action method)
		{
			ISynchronizeInvoke so = this.SyncObject;
			if (so != null && so.InvokeRequired)
				so.Invoke(method, null);
			else
				method();
		}

		protected internal void Invoke<T>(Action<T> method, T args)
		{
			ISynchronizeInvoke so = this.SyncObject;
			if (so != null && so.InvokeRequired)
				so.Invoke(method, new object[] { args });
			else
				method(args);
		}

		protected internal void Invoke<T1, T2>(Action<T1, T2> method, T1 args1, T2 args2)
		{
			ISynchronizeInvoke so = this.SyncObject;
			if (so != null && so.InvokeRequired)
				so.Invoke(method, new object[] { args1, args2 });
			else
				method(args1, args2);
		}

		protected internal void Invoke<T1, T2, T3>(Action<T1, T2, T3> method, T1 args1, T2 args2, T3 args3)
		{
			ISynchronizeInvoke so = this.SyncObject;
			if (so != null && so.InvokeRequired)
				so.Invoke(method, new object[] { args1, args2, args3 });
			else
				method(args1, args2, args3);
		}

		protected internal void Invoke<T1, T2, T3, T4>(Action<T1, T2, T3, T4> method, T1 args1, T2 args2, T3 args3, T4 args4)
		{
			ISynchronizeInvoke so = this.SyncObject;
			if (so != null && so.InvokeRequired)
				so.Invoke(method, new object[] { args1, args2, args3, args4 });
			else
				method(args1, args2, args3, args4);
		}

		protected internal TResult Invoke<TResult>(Func<TResult> function)
		{
			return InvokeExpression<TResult>(function);
		}

		protected internal TResult InvokeExpression<TResult>(Func<TResult> function)
		{
			ISynchronizeInvoke so = SyncObject;
			if (so != null && so.InvokeRequired)
				return (TResult)so.Invoke(function, null);
			else
				return function();
		}

		protected internal TResult Invoke<T, TResult>(Func<T, TResult> function, T args)
		{
			ISynchronizeInvoke so = this.SyncObject;
			if (so != null && so.InvokeRequired)
				return (TResult)so.Invoke(function, new object[] { args });
			else
				return function(args);
		}

		protected internal TResult Invoke<T1, T2, TResult>(Func<T1, T2, TResult> function, T1 args1, T2 args2)
		{
			ISynchronizeInvoke so = this.SyncObject;
			if (so != null && so.InvokeRequired)
				return (TResult)so.Invoke(function, new object[] { args1, args2 });
			else
				return function(args1, args2);
		}

		protected internal TResult Invoke<T1, T2, T3, TResult>(Func<T1, T2, T3, TResult> function, T1 args1, T2 args2, T3 args3)
		{
			ISynchronizeInvoke so = this.SyncObject;
			if (so != null && so.InvokeRequired)
				return (TResult)so.Invoke(function, new object[] { args1, args2, args3 });
			else
				return function(args1, args2, args3);
		}

		protected internal TResult Invoke<T1, T2, T3, T4, TResult>(Func<T1, T2, T3, T4, TResult> function, T1 args1, T2 args2, T3 args3, T4 args4)
		{
			ISynchronizeInvoke so = this.SyncObject;
			if (so != null && so.InvokeRequired)
				return (TResult)so.Invoke(function, new object[] { args1, args2, args3, args4 });
			else
				return function(args1, args2, args3, args4);
		}

		protected internal TResult Invoke<T1, T2, T3, T4, T5, TResult>(NORDABEX.UMS.SDK.Common.Utils.Delegates.Func<T1, T2, T3, T4, T5, TResult> function, T1 args1, T2 args2, T3 args3, T4 args4, T5 args5)
		{
			ISynchronizeInvoke so = this.SyncObject;
			if (so != null && so.InvokeRequired)
				return (TResult)so.Invoke(function, new object[] { args1, args2, args3, args4, args5 });
			else
				return function(args1, args2, args3, args4, args5);
		}

		protected internal TResult Invoke<T1, T2, T3, T4, T5, T6, TResult>(NORDABEX.UMS.SDK.Common.Utils.Delegates.Func<T1, T2, T3, T4, T5, T6, TResult> function, T1 args1, T2 args2, T3 args3, T4 args4, T5 args5, T6 args6)
		{
			ISynchronizeInvoke so = this.SyncObject;
			if (so != null && so.InvokeRequired)
				return (TResult)so.Invoke(function, new object[] { args1, args2, args3, args4, args5, args6 });
			else
				return function(args1, args2, args3, args4, args5, args6);
		}

		protected internal IAsyncResult BeginInvokeExpression(Action method)
		{
			// Unlike BeginInvoke below, this has no null check on SyncObject.
			return SyncObject.BeginInvoke(method, null);
		}

		protected internal IAsyncResult BeginInvoke(Delegate method, params object[] args)
		{
			ISynchronizeInvoke so = SyncObject;
			// An asynchronous call has no calling-thread fallback, so a missing SyncObject is an
			// error here.
			if (so == null)
				throw new InvalidOperationException("No SyncObject defined.");

			return so.BeginInvoke(method, args);
		}

		public bool HasPropertyError(string PropertyName)
		{
			return !string.IsNullOrEmpty(this[PropertyName]);
		}

		public bool HasPropertyError<T>(Expression<Func<T>> PropertyExpression)
		{
			return HasPropertyError(PropertyExpression.GetPropertyName());
		}

		/// <summary>
		/// Gets if the ViewModel is in valid state.
		/// </summary>
		public virtual bool IsValid
		{
			get
			{
				return !HasErrors;
			}
		}

		/// <summary>
		/// Adds the specified collection of errors to the ViewModel.
		/// </summary>
		/// <param name="errors">Cross check implementation of hashtable for defered notifications.</param>
		public void NotifyExceptions(Hashtable errors)
		{
			NotifyExceptions(errors, false);
		}

		protected void NotifyExceptions(Hashtable errors, bool ignoreChanges)
		{
			// A null or empty table does nothing, so existing errors stay unannounced and
			// annotation errors keep showing.
			if (errors != null && errors.Count > 0)
			{
				// The table is exposed through the indexer only while the per-property
				// notifications run, so bindings read these errors during that window; afterwards
				// the indexer falls back to annotations.
				using (_exceptions = new ViewModelException(errors))
				{
					NotifyExceptions(ignoreChanges);
				}
				// The using block already disposed the wrapper; this drops the field so the
				// indexer stops consulting it. Disposal clears the caller's Hashtable, which is
				// not copied.
				ClearExceptions();
			}
		}

		private void ClearExceptions()
		{
			if (_exceptions != null)
			{
				_exceptions.Dispose();
				_exceptions = null;
			}
		}

		private void NotifyExceptions(bool ignoreChanges)
		{
			// Only string keys are announced; entries with other key types are skipped.
			foreach (string error in _exceptions.Errors.Keys.OfType<string>())
			{
				// Each announced error goes through OnPropertyChanged, so it marks the view model
				// dirty unless ignoreChanges is true.
				OnPropertyChanged(error, ignoreChanges);
			}
		}

		#region Dispose Methonds

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			DisposeCore();
		}

		protected void DisposeCore()
		{
			// The guard keeps OnDispose from running twice; IsDisposing is true only during the
			// OnDispose call.
			if (IsDisposed) return;
			IsDisposing = true;

			OnDispose();

			IsDisposing = false;
			IsDisposed = true;
		}

		protected virtual void OnDispose()
		{
		}
		#endregion

		/// <summary>
		/// Holds an error table keyed by property name; disposing clears that same table instance.
		/// </summary>
		private class ViewModelException : IDisposable
		{
			private Hashtable _errors;
			public Hashtable Errors { get { return _errors; } }

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			private void Dispose(bool disposing)
			{
				if (disposing)
					if (this._errors != null)
						this._errors.Clear();

				this._errors = null;
			}

			~ViewModelException()
			{
				Dispose(false);
			}

			internal ViewModelException(Hashtable errors)
			{
				this._errors = errors;
			}

			public string this[string propertyName]
			{
				get
				{
					// Values that are not strings read as null, which counts as no error.
					if (_errors.ContainsKey(propertyName))
						return _errors[propertyName] as string;
					else
						return null;
				}
			}
		}
	}
}
