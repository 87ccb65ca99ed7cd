using System;
using System.ComponentModel;
using System.Windows;
using NORDABEX.UMS.SDK.Common.EventManagers;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.Frames
{
	/// <summary>
	/// View model that represents the behavior of a grouping view model that is used within a wizard framework.
	/// </summary>
	/// <remarks>
	/// This view model will always be a child of one <see cref="FrameWizardFormViewModelBase{TGroupType}"/> object.
	/// </remarks>
	public abstract class FrameWizardGroupViewModelBase : InitFormViewModelBase, IFrameWizardGroupViewModel
	{
		#region Dependencies

		/// <summary>
		/// Resulting value from evaluating <see cref="FrameWizardFormViewModel"/> that has either been cached from a previous execution or never been evaluated.
		/// </summary>
		private WeakReference _FrameWizardFormViewModel;

		/// <summary>
		/// Internal form view model instance that is responsible for receipt of <see cref="UmsFormViewModelBase.PropertyChanged"/> event notification.
		/// </summary>
		private FormPropertyChangedListener _FormPropertyChangedListener;

		#endregion

		#region State

		/// <summary>
		/// Stores the value of the <see cref="IsGroupActive"/> property.
		/// </summary>
		private Boolean _IsGroupActive;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="FrameWizardGroupViewModelBase"/> type.
		/// </summary>
		protected FrameWizardGroupViewModelBase()
		{
			// The listener object is kept in a field so the weak event manager's target stays
			// alive as long as this group does.
			_FormPropertyChangedListener = new FormPropertyChangedListener(this);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Read-only property that represents instance of the form view model that this object is a child of.
		/// </summary>
		public IFrameWizardFormViewModel FrameWizardFormViewModel
		{
			get { return ((IFrameWizardGroupViewModel)this).FrameWizardFormViewModelInternal; }
		}

		/// <summary>
		/// Internal read-write implementation of the <see cref="FrameWizardFormViewModel"/> property.
		/// </summary>
		IFrameWizardFormViewModel IFrameWizardGroupViewModel.FrameWizardFormViewModelInternal
		{
			// This returns null once the form has been collected, and also when it was never set.
			get { return _FrameWizardFormViewModel.GetTarget<IFrameWizardFormViewModel>(); }
			set
			{
				// Any previous form is unsubscribed first, so switching parents does not leave two
				// forms feeding this group.
				if(_FrameWizardFormViewModel != null)
					DetachFormViewModel(_FrameWizardFormViewModel);

				// Create as a weak reference in the scenario this view model is being passed to both the
				// group view model and the page view model.
				_FrameWizardFormViewModel = new WeakReference(value);

				// Null clears the parent without subscribing to anything.
				if(value != null)
					AttachFormViewModel(value);

				OnFrameWizardFormViewModelChanged();
			}
		}

		/// <summary>
		/// Read-only property that represents the value of <see cref="IFrameWizardGroupViewModel.IsGroupActiveInternal"/>.
		/// </summary>
		public Boolean IsGroupActive
		{
			get { return ((IFrameWizardGroupViewModel)this).IsGroupActiveInternal; }
		}

		/// <summary>
		/// Internal read-write implementation of the <see cref="IsGroupActive"/> property.
		/// </summary>
		Boolean IFrameWizardGroupViewModel.IsGroupActiveInternal
		{
			get { return _IsGroupActive; }
			set
			{
				if(_IsGroupActive == value)
					return;

				_IsGroupActive = value;
				OnIsGroupActiveChanged();
			}
		}

		#endregion

		#region Parent Form Notifications

		/// <summary>
		/// Virtual method that responds to <see cref="FrameWizardFormViewModel"/> property changes.
		/// </summary>
		protected virtual void OnFrameWizardFormViewModelChanged()
		{
			OnPropertyChanged(() => FrameWizardFormViewModel);
		}

		/// <summary>
		/// Method that attaches the specified child group object to the parent form view model.
		/// </summary>
		private void AttachFormViewModel(IFrameWizardFormViewModel formViewModel)
		{
			if(formViewModel == null)
				throw new ArgumentNullException("formViewModel");

			// Subscribing with String.Empty receives every property change of the form.
			PropertyChangedEventManager.AddListener(formViewModel, _FormPropertyChangedListener, String.Empty);
		}

		/// <summary>
		/// Method that detaches all references of the specified form view model as a child of this object.
		/// </summary>
		private void DetachFormViewModel(WeakReference formReference)
		{
			IFrameWizardFormViewModel formViewModel = formReference.GetTarget<IFrameWizardFormViewModel>();

			// A form that has already been collected has nothing left to unsubscribe from.
			if(formViewModel == null)
				return;

			DetachFormViewModel(formViewModel);
		}

		/// <summary>
		/// Method that detaches all references of the specified form view model as a child of this object.
		/// </summary>
		private void DetachFormViewModel(IFrameWizardFormViewModel formViewModel)
		{
			if(formViewModel == null)
				throw new ArgumentNullException("formViewModel");

			PropertyChangedEventManager.RemoveListener(formViewModel, _FormPropertyChangedListener, String.Empty);
		}

		/// <summary>
		/// Virtual method that responds to <see cref="UmsFormViewModelBase.PropertyChanged"/> singleton event notification.
		/// </summary>
		protected virtual void OnFrameWizardFormPropertyChanged(IFrameWizardFormViewModel formViewModel, PropertyChangedEventArgs e) { }

		#endregion

		#region Internal Methods

		/// <summary>
		/// Internal method that evaluates if this object can be displayed or hide from view.
		/// </summary>
		Boolean IFrameWizardGroupViewModel.OnSetGroupActiveInternal(Boolean isActive)
		{
			if(isActive)
			{
				OnGroupActivated();
				return true;
			}

			// A deactivation is allowed unless an override sets Cancel. Activation can never be
			// refused.
			CancelEventArgs arg = new CancelEventArgs();

			OnGroupDeactivated(arg);

			return !arg.Cancel;
		}

		#endregion

		#region Virtual Methods

		/// <summary>
		/// Virtual method that responds when <see cref="IsGroupActive"/> has been changed.
		/// </summary>
		protected virtual void OnIsGroupActiveChanged()
		{
			OnPropertyChanged(() => IsGroupActive);
		}

		/// <summary>
		/// Method that responds to when this object has been displayed.
		/// </summary>
		protected virtual void OnGroupActivated() { }

		/// <summary>
		/// Method that responds to when this object is going to be hidden.
		/// </summary>
		protected virtual void OnGroupDeactivated(CancelEventArgs e) { }

		#endregion

		#region Internal Overrides

		/// <summary>
		/// Virtual method that is called when this object is being disposed, either from a .NET call to Dispose() or to the destructor method synchronously.
		/// </summary>
		protected override void OnDispose()
		{
			if(_FrameWizardFormViewModel != null)
				DetachFormViewModel(_FrameWizardFormViewModel);

			base.OnDispose();
		}

		#endregion

		#region Form Property Changed Listener

		/// <summary>
		/// A weak event listener implementation that is used to intercept the <see cref="IFrameWizardFormViewModel.PropertyChanged"/> and raise
		/// messages within this group view model.
		/// </summary>
		private class FormPropertyChangedListener : IWeakEventListener
		{
			/// <summary>
			/// Holds the group view model instance that created the event tracking.
			/// </summary>
			private readonly FrameWizardGroupViewModelBase Owner;

			/// <summary>
			/// Creates a new instance of the <see cref="FormPropertyChangedListener"/> type.
			/// </summary>
			public FormPropertyChangedListener(FrameWizardGroupViewModelBase owner)
			{
				if(owner == null)
					throw new ArgumentNullException("owner");

				Owner = owner;
			}

			/// <summary>
			/// Method that is called when a <see cref="PropertyChangedEventManager.PropertyChanged"/> singleton event message is received.
			/// </summary>
			/// <param name="managerType"> The type of event manager that is handling the event. </param>
			/// <param name="sender"> The entity that raised the event. </param>
			/// <param name="e"> Additional information about the event method. </param>
			/// <returns> If this method returns false, the manager will attempt to use the list handler method. </returns>
			public Boolean ReceiveWeakEvent(Type managerType, Object sender, EventArgs e)
			{
				// Only respond to the property changed event management object.
				if(managerType != typeof(PropertyChangedEventManager))
					return false;

				IFrameWizardFormViewModel formViewModel = sender as IFrameWizardFormViewModel;

				// Notifications from a disposed form are swallowed but still reported as handled.
				if(formViewModel == null || formViewModel.IsDisposed)
					return true;

				PropertyChangedEventArgs arg = e as PropertyChangedEventArgs;

				if(arg == null)
					return true;

				// The event manager is told the notification was handled even when no override
				// does anything with it.
				Owner.OnFrameWizardFormPropertyChanged(formViewModel, arg);
				return true;
			}
		}

		#endregion

	}

}
