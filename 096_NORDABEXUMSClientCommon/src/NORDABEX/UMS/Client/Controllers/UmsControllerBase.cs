/*
 * Generic base for controllers that pair one view model with one view and with the message and
 * error services. Assigning View hooks the presenter's unloading and refresh-request events, and
 * their handlers cancel the event when the overridable OnPresenterUnload or OnRequestRefresh
 * returns false. Setting ViewModel raises PropertyChanged through ThreadingHelper. TryExecute
 * wraps work so that an exception becomes an error message through ErrorService and
 * MessageService, while QueueWork and SyncInvoke forward to ThreadingHelper.
 */
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;
using System.ComponentModel;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.Controllers
{
	/// <summary>
	/// A controller in a completely Model View Controller control.
	/// </summary>
	[DebuggerStepThrough]
	public abstract class UmsControllerBase<T> : IUmsController<T>, INotifyPropertyChanged where T : class, IUmsViewModel
	{
		#region Fields

		private IUmsMessageService _messageService;
		private IUmsView _view;

		#endregion

		#region Constructors

		public UmsControllerBase ()
		{ }

		/// <summary>
		/// Services are assigned before View, and View goes through its setter so the presenter
		/// events are hooked at construction.
		/// </summary>
		public UmsControllerBase (IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
		{
			ErrorService = uErrSvc;
			MessageService = uMsgSvc;
			View = uView;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Null when there is no view or its presenter does not implement IWin32Window.
		/// </summary>
		protected virtual IWin32Window Owner => View == null ? null : View.Presenter as IWin32Window;

		/// <summary>
		/// Backing store for ViewModel; setting it directly raises no PropertyChanged, unlike
		/// ViewModel's setter.
		/// </summary>
		protected virtual T ViewModelInternal
		{
			get;
			set;
		}

		public virtual T ViewModel
		{
			get
			{
				return ViewModelInternal;
			}
			protected set
			{
				ViewModelInternal = value;
				// The lambda form lets the event carry the property's name without a hand-typed
				// string.
				OnPropertyChanged (() => ViewModel);
			}
		}

		/// <summary>
		/// Has the ViewModel been changed.
		/// </summary>
		public virtual bool HasChanges => ViewModel != null && ViewModel.HasChanges;

		/// <summary>
		/// Is the ViewModel valid.
		/// </summary>
		public virtual bool CanSave => HasChanges ? ViewModel.IsValid : true;

		#endregion

		#region Methods

		/// <summary>
		/// The default always allows shutdown; subclasses override it to refuse.
		/// </summary>
		public virtual bool Shutdown ()
		{ return true; }

		public abstract bool Initialize ();

		/// <summary>
		/// Persist the validate changes made to the ViewModel
		/// </summary>
		public abstract bool Save ();

		#endregion

		#region Properties

		public virtual IUmsMessageService MessageService
		{
			get
			{ return _messageService; }
			protected set
			{ _messageService = value; }
		}

		public virtual IUmsErrorService ErrorService
		{
			get;
			protected set;
		}

		public virtual IUmsView View
		{
			get
			{ return ViewInternal; }
			protected set
			{
				IUmsView oldView = ViewInternal;
				// Reassigning the same view returns early, so the handlers are never attached
				// twice to one presenter.
				if (oldView == value) { return; }

				// Handlers come off the old presenter before the new one is hooked, so a replaced
				// view no longer triggers this controller.
				if (oldView != null && oldView.Presenter != null)
				{
					oldView.Presenter.PresenterUnloading -= PresenterUnloading;
					oldView.Presenter.RequestRefresh -= RequestRefresh;
				}

				if (value != null && value.Presenter != null)
				{
					value.Presenter.PresenterUnloading += PresenterUnloading;
					value.Presenter.RequestRefresh += RequestRefresh;
				}

				ViewInternal = value;
			}
		}

		/// <summary>
		/// Storage behind View; setting it directly skips the presenter event hooks done by View's
		/// setter.
		/// </summary>
		protected virtual IUmsView ViewInternal
		{
			get
			{ return _view; }
			set
			{ _view = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Have the elements of the view update based on the ViewModel.
		/// </summary>
		public virtual bool Refresh ()
		{ return true; }

		/// <summary>
		/// Reset the HasChanges flag for the ViewModel.
		/// </summary>
		public virtual void ResetHasChanges ()
		{
			if (ViewModel != null)
			{ ViewModel.ResetHasChanges (); }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// A false from OnPresenterUnload cancels the unload; the default lets it proceed.
		/// </summary>
		private void PresenterUnloading (object sender, CancelEventArgs e)
		{
			if (OnPresenterUnload () == false)
			{ e.Cancel = true; }
		}
		protected virtual bool OnPresenterUnload ()
		{ return true; }

		private void RequestRefresh (object sender, CancelEventArgs e)
		{
			if (OnRequestRefresh () == false)
			{ e.Cancel = true; }
		}
		/// <summary>
		/// ResetHasChanges runs even when Refresh returns false, and only that false result cancels
		/// the request.
		/// </summary>
		protected virtual bool OnRequestRefresh ()
		{
			bool result;
			result = Refresh ();
			ResetHasChanges ();
			return result;
		}

		#endregion

		#region Notify Property Implementation

		public event PropertyChangedEventHandler PropertyChanged;

		#region OnPropertyChanged

		protected virtual void OnPropertyChanged (string propertyName)
		{
			// The handler is read into a local inside the marshalled call, so a subscriber leaving
			// between the check and the call does not cause a null invoke.
			ThreadingHelper.SyncInvoke (new Action (() =>
			{
				PropertyChangedEventHandler handler = PropertyChanged;
				if (handler != null)
				{
					handler.Invoke (this,
						new PropertyChangedEventArgs (propertyName));
				}
			}));
		}

		protected virtual void OnPropertyChanged<V> (Expression<Func<V>> propertyExpression)
		{ OnPropertyChanged (Reflections.GetPropertyName<V> (propertyExpression)); }

		#endregion

		#endregion

		#region Threading Helpers

		/// <summary>
		/// These forward unchanged to ThreadingHelper; the bool comes straight from its QueueWork.
		/// </summary>
		public bool QueueWork (Action work)
		{ return ThreadingHelper.QueueWork (work); }

		public bool QueueWork<T1> (Action<T1> work, T1 arg1)
		{ return ThreadingHelper.QueueWork (work, arg1); }

		public bool QueueWork<T1, T2> (Action<T1, T2> work, T1 arg1, T2 arg2)
		{ return ThreadingHelper.QueueWork (work, arg1, arg2); }

		public bool QueueWork<T1, T2, T3> (Action<T1, T2, T3> work, T1 arg1, T2 arg2, T3 arg3)
		{ return ThreadingHelper.QueueWork (work, arg1, arg2, arg3); }

		public bool QueueWork<T1, T2, T3, T4> (Action<T1, T2, T3, T4> work, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
		{ return ThreadingHelper.QueueWork (work, arg1, arg2, arg3, arg4); }

		#endregion

		#region SynchronousInvokation Helpers

		public void SyncInvoke (Action method)
		{ ThreadingHelper.SyncInvoke (method); }

		public void SyncInvoke<T1> (Action<T1> method, T1 arg1)
		{ ThreadingHelper.SyncInvoke (method, arg1); }

		public void SyncInvoke<T1, T2> (Action<T1, T2> method, T1 arg1, T2 arg2)
		{ ThreadingHelper.SyncInvoke (method, arg1, arg2); }

		public void SyncInvoke<T1, T2, T3> (Action<T1, T2, T3> method, T1 arg1, T2 arg2, T3 arg3)
		{ ThreadingHelper.SyncInvoke (method, arg1, arg2, arg3); }

		public void SyncInvoke<T1, T2, T3, T4> (Action<T1, T2, T3, T4> method, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
		{ ThreadingHelper.SyncInvoke (method, arg1, arg2, arg3, arg4); }

		public TResult SyncInvoke<TResult> (Func<TResult> function)
		{ return ThreadingHelper.SyncInvoke (function); }

		public TResult SyncInvoke<T1, TResult> (Func<T1, TResult> function, T1 arg1)
		{ return ThreadingHelper.SyncInvoke (function, arg1); }

		public TResult SyncInvoke<T1, T2, TResult> (Func<T1, T2, TResult> function, T1 arg1, T2 arg2)
		{ return ThreadingHelper.SyncInvoke (function, arg1, arg2); }

		public TResult SyncInvoke<T1, T2, T3, TResult> (Func<T1, T2, T3, TResult> function, T1 arg1, T2 arg2, T3 arg3)
		{ return ThreadingHelper.SyncInvoke (function, arg1, arg2, arg3); }

		public TResult SyncInvoke<T1, T2, T3, T4, TResult> (Func<T1, T2, T3, T4, TResult> function, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
		{ return ThreadingHelper.SyncInvoke (function, arg1, arg2, arg3, arg4); }

		#endregion

		#region Error Handling

		protected TResult TryExecute<TResult> (Func<TResult> a)
		{ return TryExecute (a, null); }

		protected TResult TryExecute<TResult> (Func<TResult> a, Action error)
		{ return TryExecute (a, error, null); }

		/// <summary>
		/// Returns a's result after success has run; any exception from a or from success runs
		/// error and shows the ErrorService message, then default(TResult) is returned, for example
		/// null for a reference type or false for bool.
		/// </summary>
		protected TResult TryExecute<TResult> (Func<TResult> a, Action error, Action success)
		{
			try
			{
				var result = a.Invoke ();
				if (success != null)
					success.Invoke ();
				return result;
			}
			catch (FacadeException fex)
			{
				if (error != null)
					error.Invoke ();
				MessageService.ShowError (ErrorService.GetErrorMessage (fex));
			}
			catch (Exception ex)
			{
				if (error != null)
					error.Invoke ();
				MessageService.ShowError (ErrorService.GetErrorMessage (ex));
			}

			return default (TResult);
		}

		protected void TryExecute (Action a)
		{ TryExecute (a, null); }

		protected void TryExecute (Action a, Action error)
		{ TryExecute (a, error, null); }

		/// <summary>
		/// Same flow as the value-returning overload: success is inside the try, so if it throws,
		/// error still runs and the message is shown.
		/// </summary>
		protected void TryExecute (Action a, Action error, Action success)
		{
			try
			{
				a.Invoke ();
				if (success != null)
					success.Invoke ();
			}
			catch (FacadeException fex)
			{
				if (error != null)
					error.Invoke ();
				MessageService.ShowError (ErrorService.GetErrorMessage (fex));
			}
			catch (Exception ex)
			{
				if (error != null)
					error.Invoke ();
				MessageService.ShowError (ErrorService.GetErrorMessage (ex));
			}
		}

		#endregion
	}
}
