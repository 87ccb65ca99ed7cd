using System;
using System.ComponentModel;
using System.Windows;
using NORDABEX.UMS.SDK.Common.EventManagers;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.Frames
{
	/// <summary>
	/// View model that represents the behavior of a child portion of content within a <see cref="FrameWizardGroupViewModelBase{TPageType}"/>
	/// object.
	/// </summary>
	/// <typeparam name="TPageType">
	/// An enumeration that identifies all the page view models that are being used for the wizard framework.
	/// </typeparam>
	/// <remarks>
	/// This view model will always be a child of one <see cref="FrameWizardGroupViewModelBase{TPageType}"/> object.
	/// </remarks>
	public abstract class FrameWizardPageViewModelBase<TPageType> : InitFormViewModelBase, IFrameWizardPageViewModel<TPageType>
		where TPageType : struct, IConvertible, IComparable, IFormattable
	{
		#region Dependencies

		/// <summary>
		/// Resulting value from evaluating <see cref="FrameWizardGroupViewModel"/> that has either been cached from a previous execution or never been evaluated.
		/// </summary>
		private WeakReference _FrameWizardGroupViewModel;

		/// <summary>
		/// Internal group view model instance that is responsible for receipt of <see cref="UmsFormViewModelBase.PropertyChanged"/> event notification.
		/// </summary>
		private readonly GroupPropertyChangedListener _GroupPropertyChangedListener;

		#endregion

		#region State

		/// <summary>
		/// Stores the value of the <see cref="IsPageActive"/> property.
		/// </summary>
		private Boolean _IsPageActive;

		#endregion

		#region Events

		/// <summary>
		/// Singleton event that responds to a <see cref="RequestBack"/> request.
		/// </summary>
		public event EventHandler RequestBack;

		/// <summary>
		/// Singleton event that responds to a <see cref="RequestNext"/> request.
		/// </summary>
		public event EventHandler RequestNext;

		/// <summary>
		/// Singleton event that responds to a <see cref="RequestRestart"/> request.
		/// </summary>
		public event EventHandler RequestRestart;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="FrameWizardPageViewModelBase{TPageType}"/> type.
		/// </summary>
		protected FrameWizardPageViewModelBase()
		{
			// The listener is held in a field so it stays alive for the weak event manager as long
			// as this page does.
			_GroupPropertyChangedListener = new GroupPropertyChangedListener(this);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Read-only property that represents instance of the group view model that this object is a child of.
		/// </summary>
		public IFrameWizardGroupViewModel FrameWizardGroupViewModel
		{
			get { return ((IFrameWizardPageViewModel)this).FrameWizardGroupViewModelInternal; }
		}

		/// <summary>
		/// Internal read-write implementation of the <see cref="FrameWizardGroupViewModel"/> property.
		/// </summary>
		IFrameWizardGroupViewModel IFrameWizardPageViewModel.FrameWizardGroupViewModelInternal
		{
			// This returns null once the group has been collected, and also when it was never set.
			get { return _FrameWizardGroupViewModel.GetTarget<IFrameWizardGroupViewModel>(); }
			set
			{
				// Any previous group is unsubscribed first, so re-parenting does not leave
				// duplicate notifications.
				if(_FrameWizardGroupViewModel != null)
					DetachGroupViewModel(_FrameWizardGroupViewModel);

				// Create as a weak reference in the scenario this view model is being passed to both the
				// group view model and the page view model.
				_FrameWizardGroupViewModel = new WeakReference(value);

				if(value != null)
					AttachGroupViewModel(value);

				OnFrameWizardGroupViewModelChanged();
			}
		}

		/// <summary>
		/// Read-only property that represents the value of <see cref="IFrameWizardPageViewModel.IsPageActiveInternal"/>.
		/// </summary>
		public Boolean IsPageActive
		{
			get { return ((IFrameWizardPageViewModel)this).IsPageActiveInternal; }
		}

		/// <summary>
		/// Internal read-write implementation of the <see cref="IsPageActive"/> property.
		/// </summary>
		Boolean IFrameWizardPageViewModel.IsPageActiveInternal
		{
			get { return _IsPageActive; }
			set
			{
				if(_IsPageActive == value)
					return;

				_IsPageActive = value;
				OnIsPageActiveChanged();
			}
		}

		#endregion

		#region Parent Group Notifications

		/// <summary>
		/// Virtual method that responds to <see cref="FrameWizardGroupViewModel"/> property changes.
		/// </summary>
		protected virtual void OnFrameWizardGroupViewModelChanged()
		{
			OnPropertyChanged(() => FrameWizardGroupViewModel);
		}

		/// <summary>
		/// Method that attaches the specified child page object to the parent group view model.
		/// </summary>
		private void AttachGroupViewModel(IFrameWizardGroupViewModel groupViewModel)
		{
			if(groupViewModel == null)
				throw new ArgumentNullException("groupViewModel");

			// Subscribing with String.Empty receives every property change of the group.
			PropertyChangedEventManager.AddListener(groupViewModel, _GroupPropertyChangedListener, String.Empty);
		}

		/// <summary>
		/// Method that detaches all references of the specified group view model as a child of this object.
		/// </summary>
		private void DetachGroupViewModel(WeakReference groupReference)
		{
			IFrameWizardGroupViewModel groupViewModel = groupReference.GetTarget<IFrameWizardGroupViewModel>();

			if(groupViewModel == null)
				return;

			DetachGroupViewModel(groupViewModel);
		}

		/// <summary>
		/// Method that detaches all references of the specified group view model as a child of this object.
		/// </summary>
		private void DetachGroupViewModel(IFrameWizardGroupViewModel groupViewModel)
		{
			if(groupViewModel == null)
				throw new ArgumentNullException("groupViewModel");

			PropertyChangedEventManager.RemoveListener(groupViewModel, _GroupPropertyChangedListener, String.Empty);
		}

		/// <summary>
		/// Virtual method that responds to <see cref="UmsFormViewModelBase.PropertyChanged"/> singleton event notification.
		/// </summary>
		protected virtual void OnFrameWizardGroupPropertyChanged(IFrameWizardGroupViewModel groupViewModel, PropertyChangedEventArgs e) { }

		#endregion

		#region Internal Methods

		/// <summary>
		/// Internal method that evaluates if this object can be displayed or hide from view.
		/// </summary>
		Boolean IFrameWizardPageViewModel<TPageType>.OnSetPageActiveInternal(TPageType oldValue, TPageType newValue, Boolean isActive)
		{
			if(isActive)
			{
				// The activated page is told which page it came from. A page being deactivated is
				// told where the wizard is going, so it can veto a particular move.
				OnPageActivated(oldValue);
				return true;
			}

			CancelEventArgs arg = new CancelEventArgs();

			OnPageDeactivated(newValue, arg);

			// A deactivation is allowed unless an override sets Cancel.
			return !arg.Cancel;
		}

		#endregion

		#region Virtual Methods

		/// <summary>
		/// Virtual method that responds when <see cref="IsPageActive"/> has been changed.
		/// </summary>
		protected virtual void OnIsPageActiveChanged()
		{
			OnPropertyChanged(() => IsPageActive);
		}

		/// <summary>
		/// Method that responds to when this object has been displayed.
		/// </summary>
		protected virtual void OnPageActivated(TPageType previousPageType) { }

		/// <summary>
		/// Method that responds to when this object is going to be hidden.
		/// </summary>
		protected virtual void OnPageDeactivated(TPageType nextPageType, CancelEventArgs e) { }

		#endregion

		#region Events

		/// <summary>
		/// Method that raises the <see cref="RequestBack"/> singleton event.
		/// </summary>
		protected void RaiseRequestBack()
		{
			// The page only raises this event; whatever is subscribed to it decides what
			// navigation follows.
			this.RaiseEvent(RequestBack);
		}

		/// <summary>
		/// Method that raises the <see cref="RequestNext"/> singleton event.
		/// </summary>
		protected void RaiseRequestNext()
		{
			this.RaiseEvent(RequestNext);
		}

		/// <summary>
		/// Method that raises the <see cref="RequestRestart"/> singleton event.
		/// </summary>
		protected void RaiseRequestRestart()
		{
			this.RaiseEvent(RequestRestart);
		}

		#endregion

		#region Interface Implementations

		/// <summary>
		/// Method that gets the page that is considered to be before the current <see cref="IFrameWizardPageViewModel"/> instance.
		/// </summary>
		public TPageType GetBackPageType()
		{
			return GetBackPageTypeCore();
		}

		/// <summary>
		/// Method that gets the page that is considered to be the next <see cref="IFrameWizardPageViewModel"/> instance.
		/// </summary>
		public TPageType GetNextPageType()
		{
			return GetNextPageTypeCore();
		}

		#endregion

		#region Abstract Methods

		/// <summary>
		/// Abstract method that gets the page that is considered to be before the current <see cref="IFrameWizardPageViewModel"/> instance.
		/// </summary>
		protected abstract TPageType GetBackPageTypeCore();

		/// <summary>
		/// Abstract method that gets the page that is considered to be the next <see cref="IFrameWizardPageViewModel"/> instance.
		/// </summary>
		protected abstract TPageType GetNextPageTypeCore();

		#endregion
		#region Internal Overrides

		/// <summary>
		/// Virtual method that is called when this object is being disposed, either from a .NET call to Dispose() or to the destructor method synchronously.
		/// </summary>
		protected override void OnDispose()
		{
			// The page unsubscribes from the group before base disposal, so a disposed page gets
			// no further group notifications.
			if(_FrameWizardGroupViewModel != null)
				DetachGroupViewModel(_FrameWizardGroupViewModel);

			base.OnDispose();
		}

		#endregion

		#region Group Property Changed Listener

		/// <summary>
		/// A weak event listener implementation that is used to intercept the <see cref="IFrameWizardGroupViewModel.PropertyChanged"/> and raise
		/// messages within this page view model.
		/// </summary>
		private class GroupPropertyChangedListener : IWeakEventListener
		{
			/// <summary>
			/// Holds the page view model instance that created the event tracking.
			/// </summary>
			private readonly FrameWizardPageViewModelBase<TPageType> Owner;

			/// <summary>
			/// Creates a new instance of the <see cref="GroupPropertyChangedListener"/> type.
			/// </summary>
			public GroupPropertyChangedListener(FrameWizardPageViewModelBase<TPageType> owner)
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

				IFrameWizardGroupViewModel groupViewModel = sender as IFrameWizardGroupViewModel;

				// Notifications from a disposed group are swallowed but still reported as handled.
				if(groupViewModel == null || groupViewModel.IsDisposed)
					return true;

				PropertyChangedEventArgs arg = e as PropertyChangedEventArgs;

				if(arg == null)
					return true;

				Owner.OnFrameWizardGroupPropertyChanged(groupViewModel, arg);
				return true;
			}
		}

		#endregion

	}
}
