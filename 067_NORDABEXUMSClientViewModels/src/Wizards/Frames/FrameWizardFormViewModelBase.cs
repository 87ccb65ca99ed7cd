using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.EventManagers;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.Frames
{
	/// <summary>
	/// View model that represents the behavior of controlling a wizard form, where the content is reflected by various group view model(s).
	/// </summary>
	/// <typeparam name="TGroupType">
	/// An enumeration that identifies all the groups that can be displayed by the frame wizard form.
	/// </typeparam>
	/// <remarks>
	/// This view model has no direct knowledge of the UI that will be rendered, however, it tightly couples the concept of groupting. If a
	/// visual child of the main UI is custom created, its associated bound into the wizard framework via the group view model, where all
	/// the commanding and content presentation are managed internally.
	/// </remarks>
	public abstract class FrameWizardFormViewModelBase<TGroupType> : InitFormViewModelBase, IFrameWizardFormViewModel
		where TGroupType : struct, IConvertible, IComparable, IFormattable
	{

		#region Control Settings

		/// <summary>
		/// Synchronization source that ensures setting <see cref="ActiveGroupType"/> is thread safe.
		/// </summary>
		private readonly Object GroupTypeLock = new Object();

		/// <summary>
		/// Local flag member used to ensure <see cref="GroupTypeLock"/> is not entered multiple times simultaneously.
		/// </summary>
		private volatile Boolean IsSettingGroupType;

		#endregion

		#region Cache

		/// <summary>
		/// A collection that represents the groups that have been loaded for this instance.
		/// </summary>
		private Dictionary<TGroupType, WeakReference> GroupsCache;

		#endregion

		#region Main Content

		/// <summary>
		/// Stores the value of the <see cref="ActiveGroupType"/> property.
		/// </summary>
		private TGroupType _ActiveGroupType;

		/// <summary>
		/// Resulting value from evaluating <see cref="ActiveGroupType"/> that has either been cached from a previous execution or never been evaluated.
		/// </summary>
		private IFrameWizardGroupViewModel _ActiveGroupViewModel;

		#endregion

		#region Shared Settings

		/// <summary>
		/// Resulting value from evaluating <see cref="GroupTypes"/> that has either been cached from a previous execution or never been evaluated.
		/// </summary>
		private ObservableCollection<TGroupType> _GroupTypes;

		#endregion

		#region Listeners

		/// <summary>
		/// Listener implementation used to respond to <see cref="IFrameWizardGroupViewModel.RequestClose"/> received events.
		/// </summary>
		private readonly SimpleWeakEventListener RequestCloseListener;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="FrameWizardFormViewModelBase{TGroupType}"/> type.
		/// </summary>
		protected FrameWizardFormViewModelBase()
		{
			// Groups are held through weak references, so a group dropped by every other holder is
			// skipped by GetGroupTargets rather than kept alive by this form.
			GroupsCache = new Dictionary<TGroupType, WeakReference>();
			RequestCloseListener = new SimpleWeakEventListener();
			// The listener is subscribed through TypeWeakEventManager in AttachGroup, so the
			// groups never hold a strong reference back to this form.
			RequestCloseListener.ReceivedWeakEvent += RequestCloseListener_ReceivedWeakEvent;

			// This is a plain event subscription; OnDispose removes it, and without that the
			// access manager keeps this form reachable.
			AccessManager.CompanyIDChanged += AccessManager_CompanyIDChanged;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Wizard group property that represents the current group that is used for the main frame content.
		/// </summary>
		public TGroupType ActiveGroupType
		{
			get { return _ActiveGroupType; }
			set
			{
				// The flag is checked before and again inside the lock, so a second set while one
				// is in progress returns at once instead of waiting or nesting. That includes a
				// set made from a deactivation or activation callback.
				if(IsSettingGroupType)
					return;

				lock(GroupTypeLock)
				{
					if(IsSettingGroupType)
						return;

					IsSettingGroupType = true;
				}

				try
				{
					// Setting the same group again does nothing and raises no change notification.
					if(_ActiveGroupType.Equals(value))
						return;

					// When the current group vetoes deactivation, both the old group and the
					// active type stay as they were.
					if(!SetActiveGroupViewModel(value))
						return;

					_ActiveGroupType = value;
				}
				finally
				{
					// The flag is cleared in finally, so an exception thrown from a group callback
					// does not block every later change.
					IsSettingGroupType = false;
				}

				// This runs outside the try, so it is skipped by the early returns above and fires
				// only after the value has actually changed.
				OnActiveGroupTypeChanged();
			}
		}

		/// <summary>
		/// Internal implementation of <see cref="ActiveGroupType"/> used to initialize the default page without invoking multiple methods.
		/// </summary>
		private TGroupType ActiveGroupTypeInitialize
		{
			set
			{
				// Same guard as ActiveGroupType, but without the equality check. The default group
				// is applied even when it equals default(TGroupType), which is the field's
				// starting value.
				if(IsSettingGroupType)
					return;

				lock(GroupTypeLock)
				{
					if(IsSettingGroupType)
						return;

					IsSettingGroupType = true;
				}

				try
				{
					if(!SetActiveGroupViewModel(value))
						return;

					_ActiveGroupType = value;
				}
				finally
				{
					IsSettingGroupType = false;
				}

				OnActiveGroupTypeChanged();
			}
		}

		/// <summary>
		/// Read-only property that represents the <see cref="IFrameWizardGroupViewModel"/> content that is being set as the active view.
		/// </summary>
		public IUmsFormViewModel ActiveGroupViewModel
		{
			get { return _ActiveGroupViewModel; }
		}

		/// <summary>
		/// Read-only property that represents the <see cref="IFrameWizardGroupViewModel"/> content that is being set as the active view.
		/// </summary>
		private IFrameWizardGroupViewModel ActiveGroupViewModelPrivate
		{
			get { return _ActiveGroupViewModel; }
			set
			{
				// Only the public ActiveGroupViewModel is announced, since this private property
				// has no binding of its own.
				if(ReferenceEquals(_ActiveGroupViewModel, value))
					return;

				_ActiveGroupViewModel = value;
				OnPropertyChanged(() => ActiveGroupViewModel);
			}
		}

		/// <summary>
		/// Read-only property that represents the group types that can be displayed within the frame wizard form.
		/// </summary>
		public IList<TGroupType> GroupTypes
		{
			get
			{
				// GetGroupTypes is called once, on first read. The result is cached for the life
				// of the instance.
				if(_GroupTypes == null)
					_GroupTypes = new ObservableCollection<TGroupType>(GetGroupTypes());

				return _GroupTypes;
			}
		}

		/// <summary>
		/// Read-write property that represents the form (window) object that will serve as the owner of the view.
		/// </summary>
		public override IWin32Window OwnerForm
		{
			get { return base.OwnerForm; }
			set
			{
				base.OwnerForm = value;
				// Owner, active state and similar settings are pushed down to every live group. A
				// group registered later does not receive a value that was set earlier.
				GetGroupTargets().ForEach(o =>
				{
					o.OwnerForm = value;
				});
			}
		}

		/// <summary>
		/// Read-write property that represents the window (form) object that will serve as the owner of the view.
		/// </summary>
		public override Window OwnerWindow
		{
			get { return base.OwnerWindow; }
			set
			{
				base.OwnerWindow = value;
				GetGroupTargets().ForEach(o =>
				{
					o.OwnerWindow = value;
				});
			}
		}

		/// <summary>
		/// Read-write property that represents the flag that determines if the access manager should use this state object or use the application state object.
		/// </summary>
		public override Boolean IsFormActive
		{
			get { return base.IsFormActive; }
			set
			{
				base.IsFormActive = value;
				GetGroupTargets().ForEach(o =>
				{
					o.IsFormActive = value;
				});
			}
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Abstract method that gets the value of <see cref="GroupTypes"/>.
		/// </summary>
		protected abstract IEnumerable<TGroupType> GetGroupTypes();

		/// <summary>
		/// Registers a new group type to be added to the view model.
		/// Restrictions:
		/// Additional group values cannot be added to the view model, if the configuration of the page
		/// order is determined by the total number of groups.
		/// Example:
		///		Total groups is 4, the page order cannot be changed unless all groups have been registered
		///		to calculate how the logic will be evaluated to determine the page is complete.
		/// </summary>
		/// <param name="value"> The group type that identifies the group being registered. </param>
		/// <param name="groupViewModel"> The child group view model that represents the child view portion of the wizard form content. </param>
		protected void RegisterGroup(TGroupType value, IFrameWizardGroupViewModel groupViewModel)
		{
			// A null group is rejected before the lock, so no partial registration happens.
			if(groupViewModel == null)
				throw new ArgumentNullException("groupViewModel");

			lock(GroupsCache)
			{
				// Each group type can be registered only once; a second registration throws and
				// leaves the first one in place.
				if(GroupsCache.ContainsKey(value))
					throw new ArgumentException(String.Format("Group type '{0}' has already been registered.", value), "value");

				// The parent link and the RequestClose listener are set up before the group goes
				// into the cache, so a group in the cache is always already wired.
				groupViewModel.FrameWizardFormViewModelInternal = this;

				AttachGroup(groupViewModel);
				GroupsCache.Add(value, new WeakReference(groupViewModel));
			}
		}

		/// <summary>
		/// Method that registers the object group view model with event handlers.
		/// </summary>
		/// <param name="groupViewModel"> The group view model that is being attached to this view model. </param>
		private void AttachGroup(IFrameWizardGroupViewModel groupViewModel)
		{
			if(groupViewModel == null)
				throw new ArgumentNullException("groupViewModel");

			// A RequestClose from any registered group closes the whole form through
			// RaiseRequestClose.
			TypeWeakEventManager<IFrameWizardGroupViewModel>.AddListener(groupViewModel, "RequestClose", RequestCloseListener);
		}

		/// <summary>
		/// Method that unregisters the object group view model with event handlers.
		/// </summary>
		/// <param name="groupViewModel"> The group view model that is being detached from this view model. </param>
		private void DetachGroup(IFrameWizardGroupViewModel groupViewModel)
		{
			if(groupViewModel == null)
				throw new ArgumentNullException("groupViewModel");

			TypeWeakEventManager<IFrameWizardGroupViewModel>.RemoveListener(groupViewModel, "RequestClose", RequestCloseListener);
		}

		private void OnGroupRequestClose(IFrameWizardGroupViewModel groupViewModel, Boolean? dialogResult)
		{
			RaiseRequestClose(dialogResult);
		}

		/// <summary>
		/// Method that initializes the default <see cref="ActiveGroupType"/> and the group view models.
		/// </summary>
		protected override void InitializeCore(Object state)
		{
			base.InitializeCore(state);

			// The active group is set before the groups are initialized, so the first group's
			// activation callback runs before any group's Initialize.
			ActiveGroupTypeInitialize = GetDefaultGroupType();
			InitializeGroups();
		}

		/// <summary>
		/// Virtual method that is called when the object is being initialized to allow any group
		/// view models to be initialized at the same time.
		/// </summary>
		protected virtual void InitializeGroups()
		{
			GetGroupTargets().ForEach(o => o.Initialize());
		}

		/// <summary>
		/// Abstract method that gets the initial group type.
		/// </summary>
		protected abstract TGroupType GetDefaultGroupType();

		#endregion

		#region Event Publishers

		private void RequestCloseListener_ReceivedWeakEvent(Object sender, EventArgs e)
		{
			// Events from senders that are not group view models, or that carry other argument
			// types, are ignored.
			IFrameWizardGroupViewModel group = sender as IFrameWizardGroupViewModel;

			if (group == null)
				return;

			RequestCloseEventArgs arg = e as RequestCloseEventArgs;

			if (arg == null)
				return;

			OnGroupRequestClose(group, arg.DialogResult);
		}

		/// <summary>
		/// Method that responds to the singleton for <see cref="AccessManager.CompanyIDChanged"/> event.
		/// </summary>
		private void AccessManager_CompanyIDChanged(Object sender, EventArgs e)
		{
			OnCompanyIDChanged();
		}

		/// <summary>
		/// Virtual method that responds to <see cref="ActiveGroupType"/> has shifted to a different group.
		/// </summary>
		protected virtual void OnActiveGroupTypeChanged()
		{
			OnPropertyChanged(() => ActiveGroupType);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Method that gets the value of <see cref="ActiveGroupViewModel"/>.
		/// </summary>
		private IFrameWizardGroupViewModel GetGroupViewModel(TGroupType value)
		{
			WeakReference groupReference;

			lock(GroupsCache)
			{
				// Asking for a group type that was never registered throws. A registered group
				// that has been collected returns null instead.
				if(!GroupsCache.TryGetValue(value, out groupReference))
					throw new ArgumentException(String.Format("Group type '{0}' has not been registered", value), "value");
			}

			// The result may be null when the weak target has been collected.
			return groupReference.GetTarget<IFrameWizardGroupViewModel>();
		}

		/// <summary>
		/// Method that gets the array of groups that have been set within this view model. The arary represents only
		/// the valid targets that are within .NET memory.
		/// </summary>
		protected ReadOnlyCollection<IFrameWizardGroupViewModel> GetGroupTargets()
		{
			WeakReference[] groups;

			lock(GroupsCache)
			{
				// The references are copied under the lock, and the targets are resolved outside
				// it, so group callbacks never run while the cache is locked.
				groups = GroupsCache.Values.ToArray();
			}

			List<IFrameWizardGroupViewModel> items = new List<IFrameWizardGroupViewModel>();

			foreach(WeakReference o in groups)
			{
				IFrameWizardGroupViewModel group = o.GetTarget<IFrameWizardGroupViewModel>();

				if(group != null)
					items.Add(group);
			}

			return items.AsReadOnly();
		}

		/// <summary>
		/// Method that changes the current instance that represents the <see cref="ActiveGroupViewModel"/> value.
		/// </summary>
		private Boolean SetActiveGroupViewModel(TGroupType groupType)
		{
			// Throws for an unregistered type before the current group is asked anything.
			IFrameWizardGroupViewModel provider = GetGroupViewModel(groupType);

			IFrameWizardGroupViewModel oldValueProvider = ActiveGroupViewModelPrivate;

			if(oldValueProvider != null)
			{
				// The old group may veto leaving it; in that case nothing is changed and false is
				// returned.
				if(!oldValueProvider.OnSetGroupActiveInternal(false))
					return false;

				oldValueProvider.IsGroupActiveInternal = false;
			}

			// The new group becomes the active view model before its own activation callback runs.
			ActiveGroupViewModelPrivate = provider;

			if(provider != null)
			{

				// The activation result is ignored, because a group cannot refuse to become
				// active.
				provider.OnSetGroupActiveInternal(true);
				provider.IsGroupActiveInternal = true;
			}

			return true;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Virtual method that is called when the wizard form is closing.
		/// </summary>
		/// <param name="sender"> The entity that raised the event. </param>
		/// <param name="e"> Additional information about the closing form. </param>
		protected override void OnFormClosed(Object sender, FormClosingEventArgs e)
		{
			base.OnFormClosed(sender, e);

			foreach(IFrameWizardGroupViewModel o in GetGroupTargets())
			{
				// Once any handler sets Cancel, the remaining groups are not notified of the
				// close.
				if(e.Cancel)
					break;

				// Groups that are already disposing or disposed are skipped, so closing does not
				// touch released state.
				if (o.IsDisposing || o.IsDisposed)
					continue;

				o.HandleFormClosed(sender, e);
			}
		}

		/// <summary>
		/// Virtual method that is called when this object is being disposed, either from a .NET call to Dispose() or to the destructor method synchronously.
		/// </summary>
		protected override void OnDispose()
		{
			// This unsubscribe must happen here; the access manager event holds a strong reference
			// to this form.
			AccessManager.CompanyIDChanged -= AccessManager_CompanyIDChanged;

			GetGroupTargets().ForEach(o =>
			{
				// Each group is detached before it is disposed, so a RequestClose raised during
				// disposal does not reach this form.
				DetachGroup(o);
				o.Dispose();
			});

			base.OnDispose();
		}

		protected virtual void OnCompanyIDChanged() { }

		#endregion

	}

}
