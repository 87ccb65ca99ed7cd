using System;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.Frames
{
	/// <summary>
	/// View model that represents the behavior of a grouping view model that supports multiple pages of content.
	/// </summary>
	/// <typeparam name="TPageType">
	/// An enumeration that identifies the pages that can be displayed within this group view model.
	/// </typeparam>
	/// <remarks>
	/// This view model will always be a child of one <see cref="FrameWizardFormViewModelBase{TGroupType}"/> object, and it
	/// will always be a parent to one or more <see cref="FrameWizardPageViewModelBase{TPageType}"/> objects.
	/// </remarks>
	public abstract class FrameWizardGroupViewModelBase<TPageType> : FrameWizardGroupViewModelBase, IFrameWizardGroupViewModel<TPageType>
		where TPageType : struct, IConvertible, IComparable, IFormattable
	{
		#region Control Settings

		/// <summary>
		/// Synchronization source that ensures setting <see cref="ActivePageType"/> is thread safe.
		/// </summary>
		private readonly Object PageTypeLock = new Object();

		/// <summary>
		/// Local flag member used to ensure <see cref="PageTypeLock"/> is not entered multiple times simultaneously.
		/// </summary>
		private volatile Boolean IsSettingPageType;

		#endregion

		#region Main Content

		/// <summary>
		/// Stores the value of the <see cref="ActivePageType"/> property.
		/// </summary>
		private TPageType _ActivePageType;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="FrameWizardGroupViewModelBase{TPageType}"/> type.
		/// </summary>
		protected FrameWizardGroupViewModelBase() { }

		#endregion

		#region Public Properties

		/// <summary>
		/// Wizard group property that represents the current page that is used for the main frame content.
		/// </summary>
		public TPageType ActivePageType
		{
			get { return _ActivePageType; }
			set
			{
				// This uses the same double-checked guard as the form's group setter. A nested or
				// concurrent set is dropped rather than queued.
				if(IsSettingPageType)
					return;

				lock(PageTypeLock)
				{
					if(IsSettingPageType)
						return;

					IsSettingPageType = true;
				}

				try
				{
					// Setting the same page again does nothing and raises no change notification.
					if(_ActivePageType.Equals(value))
						return;

					// When the hook returns false, the page stays as it was and no Changing or
					// Changed callback runs.
					if(!OnBeforeApplyActivePageType(_ActivePageType, value))
						return;

					// Changing runs while the old value is still stored, so overrides can read
					// both the old and the new page.
					OnActivePageTypeChanging(_ActivePageType, value);

					_ActivePageType = value;
				}
				finally
				{
					// The flag is cleared in finally, so an exception thrown by a hook does not
					// block every later change.
					IsSettingPageType = false;
				}

				OnActivePageTypeChanged();
			}
		}

		/// <summary>
		/// Internal implementation of <see cref="ActivePageType"/> used to initialize the default page without invoking multiple methods.
		/// </summary>
		private TPageType ActivePageTypeInitialize
		{
			set
			{
				if(IsSettingPageType)
					return;

				lock(PageTypeLock)
				{
					if(IsSettingPageType)
						return;

					IsSettingPageType = true;
				}

				try
				{
					// The equality check is skipped, so the default page is applied and announced
					// even when it equals default(TPageType).
					if(!OnBeforeApplyActivePageType(_ActivePageType, value))
						return;

					OnActivePageTypeChanging(_ActivePageType, value);

					_ActivePageType = value;
				}
				finally
				{
					IsSettingPageType = false;
				}

				OnActivePageTypeChanged();
			}
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Method that initializes <see cref="ActivePageType"/> with the value of <see cref="GetDefaultPageType"/>.
		/// </summary>
		protected override void InitializeCore(Object state)
		{
			base.InitializeCore(state);

			// The default page is set after base initialization, so a subclass can rely on
			// initialized state when it picks the default.
			ActivePageTypeInitialize = GetDefaultPageType();
		}

		/// <summary>
		/// Returns the the page that should be used to initialize the group object. 
		/// </summary>
		/// <remarks>
		/// If the group uses multiple pages, the value returned will make sure the first page that the
		/// user will see is properly selected.
		/// </remarks>
		public TPageType GetDefaultPageType()
		{
			return GetDefaultPageTypeCore();
		}

		/// <summary>
		/// Abstract method that gets the initial page type.
		/// </summary>
		protected abstract TPageType GetDefaultPageTypeCore();

		#endregion

		#region Virtual Methods

		/// <summary>
		/// Virtual method that responds to <see cref="ActivePageType"/> has shifted to a different page.
		/// </summary>
		protected virtual void OnActivePageTypeChanged()
		{
			OnPropertyChanged(() => ActivePageType);
		}

		/// <summary>
		/// Virtual method that responds to the data state of the <see cref="ActivePageType"/> property has changed.
		/// </summary>
		/// <param name="oldValue"> The value currently tracked by the <see cref="ActivePageType"/> property. </param>
		/// <param name="newValue"> The value that will be tracked the <see cref="ActivePageType"/> property. </param>
		protected virtual void OnActivePageTypeChanging(TPageType oldValue, TPageType newValue) { }

		/// <summary>
		/// Virtual method that is called before changes to <see cref="ActivePageType"/> are processed.
		/// </summary>
		internal virtual Boolean OnBeforeApplyActivePageType(TPageType oldValue, TPageType newValue)
		{
			return true;
		}

		#endregion

	}
}
