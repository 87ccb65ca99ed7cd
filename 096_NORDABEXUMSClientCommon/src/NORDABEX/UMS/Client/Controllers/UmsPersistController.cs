/*
 * Base for controllers that save and close an editable view model through three commands: persist,
 * persist then unload, and unload. Save turns on data-annotation validation and shows an error
 * unless there are changes and they are valid; otherwise it hands off to PersistCore. Unloading
 * asks before discarding unsaved changes, both from the commands and when the presenter itself
 * unloads. Setting ViewModel moves the PropertyChanged subscription so OnViewModelPropertyChanged
 * sees the current model.
 */
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI.Views;
using System.Diagnostics;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Controllers
{
	[DebuggerStepThrough]
	public abstract class UmsPersistController<T> : UmsControllerBase<T>, IUmsPersistController<T> where T : class, IUmsViewModel
	{
		#region Fields

		private DelegateCommand _persistCommand;
		private DelegateCommand _persistAndUnloadCommand;
		private DelegateCommand _unloadCommand;

		#endregion

		#region Constructors

		public UmsPersistController () : this (null, null, null)
		{ }

		/// <summary>
		/// The commands are created here, and the parameterless constructor chains to this one, so
		/// they exist either way.
		/// </summary>
		public UmsPersistController (IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) :
			base (uView, uMsgSvc, uErrSvc)
		{
			_persistCommand = new DelegateCommand (OnPersist, CanPersist);
			_unloadCommand = new DelegateCommand (OnUnload, CanUnload);
			_persistAndUnloadCommand = new DelegateCommand (OnPersistAndUnload, CanPersistAndUnload);
		}

		#endregion

		#region Commands

		public virtual DelegateCommand PersistCommand => _persistCommand;

		public virtual DelegateCommand PersistAndUnloadCommand => _persistAndUnloadCommand;

		public virtual DelegateCommand UnloadCommand => _unloadCommand;

		#endregion

		#region UmsControllerBase<UmsViewModel>

		protected abstract bool PersistCore ();

		protected abstract bool RefreshCore ();

		/// <summary>
		/// Persist ViewModel changes.
		/// </summary>
		public override bool Save ()
		{
			// Validation is switched on before the checks so CanSave judges the data by its
			// annotations.
			if (!ValidationEnabled)
			{ ValidationEnabled = true; }

			// Both no changes and invalid data show the NoChangesToSave error and return false
			// without calling PersistCore.
			if (!CanPersist () || !CanSave)
			{
				if (MessageService != null)
				{
					MessageService.ShowError (ErrorService.GetErrorMessage (Enumerations.ErrorType.NoChangesToSave));
				}
				return false;
			}

			return PersistCore ();
		}

		/// <summary>
		/// Refresh the view.
		/// </summary>
		public override bool Refresh ()
		{ return RefreshCore (); }

		#endregion

		#region Private Methods

		private void OnPersist ()
		{ OnPersistCore (true); }

		protected virtual bool CanPersist ()
		{ return HasChanges; }

		private void OnPersistAndUnload ()
		{ OnPersistAndUnloadCore (); }

		protected virtual bool CanPersistAndUnload ()
		{ return CanPersist () && CanUnload (); }

		/// <summary>
		/// Save, then Refresh when asked, then clear the change flag; a false from either earlier
		/// step stops the chain with the flag still set.
		/// </summary>
		protected virtual bool OnPersistCore (bool refresh)
		{
			if (!Save ()) { return false; }
			if (refresh && !Refresh ()) { return false; }
			ResetHasChanges ();
			return true;
		}

		/// <summary>
		/// Persist runs without a refresh, and unload runs with result true; unload is skipped when
		/// persisting fails.
		/// </summary>
		protected virtual bool OnPersistAndUnloadCore ()
		{ return OnPersistCore (false) && OnUnloadCore (true); }

		private void OnUnload ()
		{ OnUnloadCore (false); }

		protected virtual bool CanUnload ()
		{ return true; }

		protected virtual bool OnUnloadCore (bool? result)
		{
			// A no to the prompt keeps the view open; a yes clears the change flag, so
			// OnPresenterUnload finds no changes and does not ask again if unloading raises it.
			if (HasChanges)
			{
				if (MessageService != null && MessageService.AskYesNoQuestion ("There are unsaved changes. Do you want to close?") == false)
				{ return false; }

				ResetHasChanges ();
			}

			if (View != null && View.Presenter != null)
			{ View.Presenter.UnloadPresenter (result); }

			// A null result gives false; UnloadCommand passes false and PersistAndUnload passes
			// true.
			return result.GetValueOrDefault ();
		}

		#endregion

		#region ViewModel

		/// <summary>
		/// Hook into the viewmodel to monitor changes.
		/// </summary>
		public override T ViewModel
		{
			get
			{ return base.ViewModel; }
			protected set
			{
				// Detach from the old model first, so only the current model drives
				// OnViewModelPropertyChanged.
				T oldViewModel = base.ViewModel;
				if (oldViewModel != null)
				{ oldViewModel.PropertyChanged -= ViewModelPropertyChanged; }

				if (value != null)
				{ value.PropertyChanged += ViewModelPropertyChanged; }

				base.ViewModel = value;
			}
		}

		private void ViewModelPropertyChanged (object sender, PropertyChangedEventArgs e)
		{ OnViewModelPropertyChanged (e.PropertyName); }

		protected virtual void OnViewModelPropertyChanged (string propertyName)
		{

		}

		#endregion

		#region Validation

		/// <summary>
		/// Determines if the ViewModel data is valid to save.  Sets to be validated again
		/// if it has been change since being validated.
		/// </summary>
		public override bool CanSave
		{
			get
			{
				// When there are unsaved, invalid changes, reading this raises PropertyChanged
				// with an empty name on the controller and has the view model notify all its
				// properties before returning false.
				if (base.CanSave)
				{ return true; }

				OnPropertyChanged (string.Empty);
				ViewModel.NotifyAllPropertiesChanged ();
				return false;
			}
		}

		public virtual bool ValidationEnabled
		{
			get
			{ return ViewModel.IsDataAnnotationValidationEnabled; }
			set
			{ ViewModel.IsDataAnnotationValidationEnabled = value; }
		}

		#endregion

		#region Close

		protected override bool OnPresenterUnload ()
		{
			if (HasChanges && MessageService != null && !MessageService.AskYesNoQuestion (
				"There are unsaved changes. Do you want to close?"))
			{ return false; }

			return true;
		}

		#endregion
	}
}
