using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions
{
	/// <summary>
	/// Provides filter conditions functionality for user controls that incorporate similar design can utilize this class.
	/// </summary>
	public abstract class FilterConditionsViewModel
		: ViewModelBase
	{
		#region Class Member Declarations

		private static string _YesString;

		private SyncObservableCollection<FilterConditionViewModel> _AllFilterConditions;

		private SyncListCollectionView _AllFilterConditionsView;

		private SyncObservableCollection<FilterFieldInfo> _AllFilterFields;

		private ObservableCollection<WildcardTypeInfo> _AllWildcardTypes;

		private DelegateCommand _ApplyFilterCommand;

		private int _IsApplyingFilter = 0;

		private bool _UseApplyTimer;
		private System.Threading.Timer ApplyTimer;
		private readonly object ApplyTimerLock = new object();
		private volatile bool IsApplyTimerEnqueued;

		private readonly DelegateCommand _ClearFilterConditionValuesCommand;

		#endregion Class Member Declarations

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FilterConditionsViewModel"/> class.
		/// </summary>
		public FilterConditionsViewModel()
		{
			// Set up ClearFilterConditionValuesCommand
			this._ClearFilterConditionValuesCommand = new DelegateCommand(DoClearFilterConditionValuesCommand, CanDoClearFilterConditionValuesCommand);

			// Set up AllFilterFields
			this._AllFilterFields = new SyncObservableCollection<FilterFieldInfo>();
			this._AllFilterFields.CollectionChanged +=
				new System.Collections.Specialized.NotifyCollectionChangedEventHandler(AllFilterFields_CollectionChanged);

			// Set up AllWildcardTypes
			this._AllWildcardTypes = new ObservableCollection<WildcardTypeInfo>();
			this._AllWildcardTypes.AddRange(WildcardTypeInfo.CreateItems());

			// Set up AllFilterConditions
			this._AllFilterConditions = new SyncObservableCollection<FilterConditionViewModel>();
			this._AllFilterConditions.CollectionChanged +=
				new System.Collections.Specialized.NotifyCollectionChangedEventHandler(AllFilterConditions_CollectionChanged);

			// Add default first condition.
			this._AllFilterConditions.Add(new FilterConditionViewModel());

			// Set up AllFilterConditionsView
			this._AllFilterConditionsView = new SyncListCollectionView(this._AllFilterConditions);

			// Set up ApplyFilterCommand
			this._ApplyFilterCommand = new DelegateCommand(DoApplyFilterCommand, CanDoApplyFilterCommand);
		}

		#endregion Constructors

		#region Event Handlers

		/// <summary>
		/// Handles the CollectionChanged event of the AllFilterFields collection.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		private void AllFilterFields_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Adjust filter fields, depending on action.
			switch (e.Action)
			{
				case System.Collections.Specialized.NotifyCollectionChangedAction.Add:

					// If there are new conditions which have no filter field, set the new field.
					var NewItems = AllFilterConditions.Where(o => o.FilterFieldInfo == null).ToArray();
					// Only conditions with no field yet are given the first added field; if every
					// condition already has one, no ActiveFilterFields notification is raised
					// either.
					if (NewItems.Length == 0) return;
					foreach (var NewItem in NewItems)
					{
						NewItem.FilterFieldInfo = e.NewItems.Cast<FilterFieldInfo>().FirstOrDefault();
					}

					// Update property
					OnPropertyChanged(() => this.ActiveFilterFields);

					break;

				case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:

					// Find existing but removed field.
					var ExistingField = this.AllFilterFields.FirstOrDefault();

					// Assign existing but removed field to all conditions there removed fields.
					foreach (FilterFieldInfo OldField in e.OldItems)
					{
						// ToArray takes a snapshot because setting FilterFieldInfo raises
						// PropertyChanged, which can add a new condition to this collection during
						// the loop.
						foreach (var RemovedItem in AllFilterConditions.Where(o => o.FilterFieldInfo == OldField).ToArray())
						{
							RemovedItem.FilterFieldInfo = ExistingField;
						}
					}

					// Update property
					OnPropertyChanged(() => ActiveFilterFields);

					break;
			}
		}

		/// <summary>
		/// Handles the CollectionChanged event of the AllFilterConditions collection.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		private void AllFilterConditions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case System.Collections.Specialized.NotifyCollectionChangedAction.Add:

					// Set up newly added items
					foreach (FilterConditionViewModel FilterCondition in e.NewItems)
					{
						// Defaults are set before subscribing, so setting them does not trigger a
						// filter run or add another new row.
						InitializeNewFilterCondition(FilterCondition);

						FilterCondition.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FilterConditionViewModel_PropertyChanged);
						FilterCondition.RequestDeleteFilter += new EventHandler(FilterConditionViewModel_RequestDeleteFilter);
					}

					// Update notifications
					OnPropertyChanged(() => HasFilterConditions);
					OnPropertyChanged(() => FirstFilterCondition);

					// Raise notification
					RaiseHasFilterConditionsValuesChanged();
					OnPropertyChanged(() => ActiveFilterFields);

					break;

				case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:

					// Clean up removed items
					foreach (FilterConditionViewModel FilterCondition in e.OldItems)
					{
						FilterCondition.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(FilterConditionViewModel_PropertyChanged);
						FilterCondition.RequestDeleteFilter -= new EventHandler(FilterConditionViewModel_RequestDeleteFilter);
					}

					// Apply filter
					DoApplyFilterCore();

					// Ensure at least one condition exists in collection.
					if (this._AllFilterConditions.Count == 0) _AllFilterConditions.Add(new FilterConditionViewModel());
					
					// Update notifications
					OnPropertyChanged(() => HasFilterConditions);
					OnPropertyChanged(() => FirstFilterCondition);

					// Raise notification
					RaiseHasFilterConditionsValuesChanged();
					OnPropertyChanged(() => ActiveFilterFields);

					break;
			}
		}

		/// <summary>
		/// Handles the PropertyChanged event of a <see cref="FilterConditionViewModel"/>.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void FilterConditionViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Get item
			FilterConditionViewModel myItem = sender as FilterConditionViewModel;
			if (myItem == null) return;

			// Skip down if property is not needed to be processed.
			if (e.PropertyName == "HasChanges" || e.PropertyName == "IsNew") return;

			// Check if item value was updated and that item is not empty
			if (e.PropertyName == "Value" || !string.IsNullOrEmpty(myItem.Value))
			{
				// Process changes to filter
				if (UseApplyTimer) DoEnqueueApplyFilter(); else DoApplyFilterCore();
			}

			// Make sure condition is not still new.
			if (myItem.IsNew && !string.IsNullOrEmpty(myItem.Value)) myItem.IsNew = false;

			// Ensure collection has a new filter condition item.
			if (GetNewFilterConditions().Count() == 0) this.AddFilterCondition(new FilterConditionViewModel());

			switch (e.PropertyName)
			{
				case "Value":

					// Raise notifications
					RaiseHasFilterConditionsValuesChanged();
					OnPropertyChanged(() => ActiveFilterFields);

					break;

				case "FilterFieldInfo":

					OnPropertyChanged(() => ActiveFilterFields);

					break;
			}
		}

		/// <summary>
		/// Handles the RequestDeleteFilter event of a <see cref="FilterConditionViewModel"/>.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void FilterConditionViewModel_RequestDeleteFilter(object sender, EventArgs e)
		{
			// Get item
			FilterConditionViewModel myItem = sender as FilterConditionViewModel;
			if (myItem == null) return;

			// Delete item from collection
			this.RemoveFilterCondition(myItem);
		}

		#endregion Event Handlers

		#region Command Implementations

		/// <summary>
		/// Implementation of ClearFilterConditionValuesCommand.
		/// </summary>
		private void DoClearFilterConditionValuesCommand()
		{
			if (!CanDoClearFilterConditionValuesCommand()) return;
			ClearFilterConditionValues();
		}

		/// <summary>
		/// Determines whether ClearFilterConditionValuesCommand can be executed.
		/// </summary>
		/// <returns><c>true</c> if the command can be executed; otherwise, <c>false</c>.</returns>
		private bool CanDoClearFilterConditionValuesCommand()
		{
			return HasFilterConditionValues;
		}

		/// <summary>
		/// Clears all filter condition values.
		/// </summary>
		public void ClearFilterConditionValues()
		{
			// Loop through all filter conditions. Blanks or whitespace is cleared as well.
			foreach (var FilterCondition in AllFilterConditions.ToArray())
			{
				FilterCondition.Value = string.Empty;
			}
		}

		/// <summary>
		/// Gets the new filter condition collection.
		/// </summary>
		/// <returns>Collection of new filter conditions.</returns>
		protected virtual IEnumerable<FilterConditionViewModel> GetNewFilterConditions()
		{
			return this.AllFilterConditions.Where(o => o.IsNew);
		}

		/// <summary>
		/// Implementation of the ApplyFilterCommand.
		/// </summary>
		private void DoApplyFilterCommand()
		{
			ApplyFilter();
		}

		/// <summary>
		/// Applies the filter.
		/// </summary>
		public void ApplyFilter()
		{
			if (!CanDoApplyFilterCommand()) return;
			DoApplyFilterCore();
		}

		/// <summary>
		/// Enqueues the apply filter.
		/// </summary>
		private void DoEnqueueApplyFilter()
		{
			lock (ApplyTimerLock)
			{
				if (ApplyTimer == null)
				{
					// The due time and period are both twice the system double-click time, so each
					// call while typing restarts the countdown; the filter runs only once input
					// has paused that long.
					ApplyTimer = new Timer(ApplyTimer_Callback, this, System.Windows.Forms.SystemInformation.DoubleClickTime * 2, System.Windows.Forms.SystemInformation.DoubleClickTime * 2);
				}
				else
				{
					ApplyTimer.Change(System.Windows.Forms.SystemInformation.DoubleClickTime * 2, System.Windows.Forms.SystemInformation.DoubleClickTime * 2);
				}

				// Set under the lock so the callback sees a pending job; InnerApplyFilterCore
				// clears it, and the next tick that finds it clear disposes the timer.
				IsApplyTimerEnqueued = true;
			}
		}

		/// <summary>
		/// Handles the apply timer callback.
		/// </summary>
		/// <param name="state">The state.</param>
		private void ApplyTimer_Callback(object state)
		{
			FilterConditionsViewModel MyViewModel = state as FilterConditionsViewModel;
			if (MyViewModel == null) return;

			// Apply the filter pending
			if (MyViewModel.IsApplyTimerEnqueued)
			{
				MyViewModel.DoApplyFilterCore();
			}
			// Dispose the timer as there is no job pending
			else
			{
				// Checked again under the lock because DoEnqueueApplyFilter may be replacing or
				// rescheduling the timer at the same moment.
				if (ApplyTimer != null)
				{
					lock (ApplyTimerLock)
					{
						if (ApplyTimer != null)
						{
							ApplyTimer.Dispose();
							ApplyTimer = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the filter.
		/// </summary>
		private void DoApplyFilterCore()
		{
			// A counter rather than a flag, so overlapping runs from the timer thread and the UI
			// thread keep IsApplyingFilter true until the last one ends.
			IsApplyingFilter = true;

			try
			{
				InnerApplyFilterCore();
			}
			finally
			{
				// Runs even if ApplyFilterCore throws, so the counter always returns to its
				// earlier value and FilterApplied is still raised.
				IsApplyingFilter = false;

				// Raise event handlers
				this.RaiseEvent(FilterApplied);
			}
		}

		/// <summary>
		/// Inners the apply filter core.
		/// </summary>
		private void InnerApplyFilterCore()
		{
			// Cleared before the derived filter runs, so an edit made during filtering enqueues
			// again and is not lost.
			IsApplyTimerEnqueued = false;

			// Call the custom implementation of ApplyFilterCore
			ApplyFilterCore();
		}

		/// <summary>
		/// Applies the filter core.
		/// </summary>
		/// <remarks>This is the custom apply filter core which derived classes will override for their custom behavior.</remarks>
		protected abstract void ApplyFilterCore();

		/// <summary>
		/// Determines whether ApplyFilterCommand can be executed.
		/// </summary>
		/// <returns><c>true</c> if the command can be executed; otherwise, <c>false</c>.</returns>
		protected virtual bool CanDoApplyFilterCommand()
		{
            return true;
        }

		#endregion Command Implementations

		#region Public Methods

		/// <summary>
		/// Adds a filter condition.
		/// </summary>
		/// <param name="FilterCondition">The filter condition.</param>
		public virtual void AddFilterCondition(FilterConditionViewModel FilterCondition)
		{
			this._AllFilterConditions.Add(FilterCondition);
		}

		/// <summary>
		/// Removes a filter condition.
		/// </summary>
		/// <param name="FilterCondition">The filter condition.</param>
		public virtual void RemoveFilterCondition(FilterConditionViewModel FilterCondition)
		{
			this._AllFilterConditions.Remove(FilterCondition);
		}

		/// <summary>
		/// Adds a filter field.
		/// </summary>
		/// <param name="DisplayName">The display name.</param>
		/// <param name="PropertyName">The property name or path to the property.</param>
		/// <returns>Created instance of <see cref="FilterFieldInfo"/>.</returns>
		public FilterFieldInfo AddFilterField(string DisplayName, string PropertyName)
		{
			return this.AddFilterField(DisplayName, PropertyName, FieldPropertyCompareType.String, null);
		}

		/// <summary>
		/// Adds a filter field.
		/// </summary>
		/// <param name="DisplayName">The display name.</param>
		/// <param name="PropertyName">The property name or path to the property.</param>
		/// <param name="compareType">Indicates how the filter can be compared with the property value.</param>
		/// <param name="formatProvider">Format Provider that should be used when parsing values. When null CurrentCulture is used for culture aware parsing</param>
		/// <returns>Created instance of <see cref="FilterFieldInfo"/>.</returns>
		public FilterFieldInfo AddFilterField(string DisplayName, string PropertyName, FieldPropertyCompareType compareType, IFormatProvider formatProvider = null)
		{
			return this.AddFilterField(DisplayName, PropertyName, compareType, formatProvider, null);
		}

		/// <summary>
		/// Adds a filter field.
		/// </summary>
		/// <param name="DisplayName">The display name.</param>
		/// <param name="PropertyName">The property name or path to the property.</param>
		/// <param name="compareType">Indicates how the filter can be compared with the property value.</param>
		/// <param name="formatProvider">Format Provider that should be used when parsing values. When null CurrentCulture is used for culture aware parsing</param>
		/// <param name="customPredicate">Custom predicate for checking if filter is match.</param>
		/// <returns>Created instance of <see cref="FilterFieldInfo"/>.</returns>
		public virtual FilterFieldInfo AddFilterField(string DisplayName, string PropertyName, 
			FieldPropertyCompareType compareType, IFormatProvider formatProvider, Func<FilterFieldInfo, string, object, ControlEnumerations.SearchWildcard, bool> customPredicate)
		{
			FilterFieldInfo filterFieldInfo = new FilterFieldInfo(DisplayName, PropertyName, compareType, formatProvider, customPredicate);
			this._AllFilterFields.Add(filterFieldInfo);

			return filterFieldInfo;
		}

		/// <summary>
		/// Removes a filter field.
		/// </summary>
		/// <param name="FilterField">The filter field.</param>
		public virtual void RemoveFilterField(FilterFieldInfo FilterField)
		{
			this._AllFilterFields.Remove(FilterField);
		}

		/// <summary>
		/// Clears the existing filter fields.
		/// </summary>
		public virtual void ClearFilterFields()
		{
			foreach (FilterFieldInfo FilterField in this._AllFilterFields.ToArray())
			{
				this.RemoveFilterField(FilterField);
			}
		}

		/// <summary>
		/// Determines whether item matches the filter.
		/// </summary>
		/// <param name="Item">Item to check if it matches the filter.</param>
		/// <param name="FilterCondition">Filter condition to match.</param>
		/// <returns>Returns true if the filter matches item or returns false if it doesn't match.</returns>
		protected bool ApplyFilterCondition(object Item, FilterConditionViewModel FilterCondition)
		{
			// Handle null reference
			if (Item == null) return false;

			// Handle skip condition
			if (FilterCondition == null || FilterCondition.IsUpdating || FilterCondition.WildcardType == null || string.IsNullOrEmpty(FilterCondition.Value)) return true; // Set 'true' to skip filter processing.

			// Get filter field
			FilterFieldInfo filterField = FilterCondition.FilterFieldInfo;
			if (filterField == null) return true;

			// Handle special condition
			if (filterField.CompareType == FieldPropertyCompareType.Custom)
				return GetIsCustomMatch(filterField, FilterCondition.Value, Item, FilterCondition.WildcardType.SearchWildcard);

			// Get property
			// A dotted path is followed through nested properties; a null along the way gives a null value.
			object PropertyValue = Item;
			PropertyInfo ItemProperty = null;
			foreach (string PathPart in FilterCondition.FilterFieldInfo.PropertyName.Split('.'))
			{
				if (PropertyValue == null) break;
				ItemProperty = PropertyValue.GetType().GetProperty(PathPart);
				if (ItemProperty == null) break;
				PropertyValue = ItemProperty.GetValue(PropertyValue, null);
			}
			// An item type without the named property is treated as a match rather than excluded.
			if (ItemProperty == null) return true;

			// Return filter match
			return GetIsFilterMatch(FilterCondition.FilterFieldInfo, FilterCondition.WildcardType.SearchWildcard, FilterCondition.Value, PropertyValue);
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Gets whether you should use a custom predicate or generic evaluation logic to check for default match.
		/// </summary>
		/// <param name="searchWildcard">Search wildcard option.</param>
		/// <param name="filterConditionValue">String filter to use for condition.</param>
		/// <param name="propertyValue">Candidate property value.</param>
		/// <returns>True on default filter match or false if no match found.</returns>
		public static bool GetIsDefaultFilterMatch(ControlEnumerations.SearchWildcard searchWildcard, string filterConditionValue, object propertyValue)
		{
			// Convert.ToString gives an empty string for null, so a null property only matches an
			// empty filter for StartsWith, EndsWith and Contains.
			string propertyStringValue = Convert.ToString(propertyValue);
			if (propertyStringValue == null) { propertyStringValue = string.Empty; }

			switch (searchWildcard)
			{
				// Comparison ignores case under the current culture.
				case ControlEnumerations.SearchWildcard.EqualTo: return propertyStringValue.Equals(filterConditionValue, StringComparison.CurrentCultureIgnoreCase);
				case ControlEnumerations.SearchWildcard.StartsWith: return propertyStringValue.StartsWith(filterConditionValue, StringComparison.CurrentCultureIgnoreCase);
				case ControlEnumerations.SearchWildcard.EndsWith: return propertyStringValue.EndsWith(filterConditionValue, StringComparison.CurrentCultureIgnoreCase);
				case ControlEnumerations.SearchWildcard.ContainsString: return propertyStringValue.IndexOf(filterConditionValue, StringComparison.CurrentCultureIgnoreCase) > -1;
				default: throw new NotImplementedException(searchWildcard.ToString());
			}
		}

		private static string YesString
		{
			get
			{
				// Loaded once and shared by all instances; later changes to the resource are not
				// picked up.
				if (_YesString == null)
				{
					_YesString = NORDABEX.UMS.FWK.UI.ResourceHolder.GetString("YesString");
				}
				return _YesString;
			}
		}

		/// <summary>
		/// Gets whether you should use a custom predicate or generic evaluation logic to check for boolean match.
		/// </summary>
		/// <param name="searchWildcard">Search wildcard option.</param>
		/// <param name="filterConditionValue">String filter to use for condition.</param>
		/// <param name="propertyValue">Candidate property value.</param>
		/// <param name="formatProvider">Format Provider that should be used when parsing values. When null CurrentCulture is used for culture aware parsing</param>
		/// <returns>True on default filter match or false if no match found.</returns>
		public static bool GetIsBooleanFilterMatch(ControlEnumerations.SearchWildcard searchWildcard, string filterConditionValue, object propertyValue, IFormatProvider formatProvider)
		{
			bool propertyBoolValue;

			// Get the candidate property boolean value
			if (propertyValue is bool) { propertyBoolValue = (bool)propertyValue; }
			else if (propertyValue is IConvertible) { propertyBoolValue = ((IConvertible)propertyValue).ToBoolean(formatProvider); }
			else { return GetIsDefaultFilterMatch(searchWildcard, filterConditionValue, propertyValue); }

            // Get the filter boolean value
            bool filterConditionBoolValue;
            // Text that is not "true" or "false" is matched against the localized yes text by
            // substring, so for a yes text of "Yes", "ye" counts as true and anything else counts
            // as false.
            if (!bool.TryParse(filterConditionValue, out filterConditionBoolValue))
            {
                string filterConditionStringValue = Convert.ToString(filterConditionValue);
                if (YesString.Contains(filterConditionStringValue, StringComparison.CurrentCultureIgnoreCase))
                {
                    filterConditionBoolValue = true;
                }
                else
                {
                    filterConditionBoolValue = false;
                }
            }

            // A yes/no value has no partial form, so every wildcard compares for equality.
            switch (searchWildcard)
			{
				case ControlEnumerations.SearchWildcard.EqualTo:
				case ControlEnumerations.SearchWildcard.ContainsString:
				case ControlEnumerations.SearchWildcard.StartsWith:
				case ControlEnumerations.SearchWildcard.EndsWith:
					return filterConditionBoolValue == propertyBoolValue;
				default: throw new NotImplementedException(searchWildcard.ToString());
			}
		}

		/// <summary>
		/// Gets whether you should use a custom predicate or generic evaluation logic to check for datetime match.
		/// </summary>
		/// <param name="searchWildcard">Search wildcard option.</param>
		/// <param name="filterConditionValue">String filter to use for condition.</param>
		/// <param name="propertyValue">Candidate property value.</param>
		/// <param name="formatProvider">Format Provider that should be used when parsing values. When null CurrentCulture is used for culture aware parsing</param>
		/// <returns>True on default filter match or false if no match found.</returns>
		public static bool GetIsDateTimeFilterMatch(ControlEnumerations.SearchWildcard searchWildcard, string filterConditionValue, object propertyValue, IFormatProvider formatProvider)
		{
			DateTime propertyDateTimeValue;

			// Get the candidate property datetime value
			if (propertyValue is DateTime) { propertyDateTimeValue = (DateTime)propertyValue; }
			else if (propertyValue is IConvertible) { propertyDateTimeValue = ((IConvertible)propertyValue).ToDateTime(formatProvider); }
			else { return GetIsDefaultFilterMatch(searchWildcard, filterConditionValue, propertyValue); }

			// Get the filter datetime value
			DateTime filterConditionDateTimeValue;
			if (!DateTime.TryParse(filterConditionValue, formatProvider, System.Globalization.DateTimeStyles.None, out filterConditionDateTimeValue))
				return GetIsDefaultFilterMatch(searchWildcard, filterConditionValue, propertyValue);

			// Only the date part is compared; StartsWith means on or after the filter date and
			// EndsWith means on or before it. For example, a filter of 2020-03-05 with StartsWith
			// matches 2020-03-05 23:00 and later days.
			switch (searchWildcard)
			{
				case ControlEnumerations.SearchWildcard.EqualTo:
				case ControlEnumerations.SearchWildcard.ContainsString:
					return filterConditionDateTimeValue.Date == propertyDateTimeValue.Date;
				case ControlEnumerations.SearchWildcard.StartsWith:
					return filterConditionDateTimeValue.Date <= propertyDateTimeValue.Date;
				case ControlEnumerations.SearchWildcard.EndsWith:
					return filterConditionDateTimeValue.Date >= propertyDateTimeValue.Date;
				default: throw new NotImplementedException(searchWildcard.ToString());
			}
		}

		/// <summary>
		/// Gets whether you should use a custom predicate or generic evaluation logic to check for monthyear match.
		/// </summary>
		/// <param name="searchWildcard">Search wildcard option.</param>
		/// <param name="filterConditionValue">String filter to use for condition.</param>
		/// <param name="propertyValue">Candidate property value.</param>
		/// <param name="formatProvider">Format Provider that should be used when parsing values. When null CurrentCulture is used for culture aware parsing</param>
		/// <returns>True on default filter match or false if no match found.</returns>
		public static bool GetIsMonthYearFilterMatch(ControlEnumerations.SearchWildcard searchWildcard, string filterConditionValue, object propertyValue, IFormatProvider formatProvider)
		{
			DateTime propertyDateTimeValue;

			// Get the candidate property datetime value
			if (propertyValue is DateTime) { propertyDateTimeValue = (DateTime)propertyValue; }
			else if (propertyValue is IConvertible) { propertyDateTimeValue = ((IConvertible)propertyValue).ToDateTime(formatProvider); }
			else { return GetIsDefaultFilterMatch(searchWildcard, filterConditionValue, propertyValue); }

			// Get the filter datetime value
			DateTime filterConditionDateTimeValue;
			if (!DateTime.TryParse(filterConditionValue, formatProvider, System.Globalization.DateTimeStyles.None, out filterConditionDateTimeValue))
				return GetIsDefaultFilterMatch(searchWildcard, filterConditionValue, propertyValue);

			switch (searchWildcard)
			{
				case ControlEnumerations.SearchWildcard.EqualTo:
				case ControlEnumerations.SearchWildcard.ContainsString:
					return filterConditionDateTimeValue.IsSameMonth(propertyDateTimeValue) && filterConditionDateTimeValue.IsSameYear(propertyDateTimeValue);
				case ControlEnumerations.SearchWildcard.StartsWith:
					// Both sides are set to the first of their month, so StartsWith with a filter
					// in March 2020 matches any day from 1 March 2020 onward.
					return new DateTime(filterConditionDateTimeValue.Year, filterConditionDateTimeValue.Month, 1) <= new DateTime(propertyDateTimeValue.Year, propertyDateTimeValue.Month, 1);
				case ControlEnumerations.SearchWildcard.EndsWith:
					return new DateTime(filterConditionDateTimeValue.Year, filterConditionDateTimeValue.Month, 1) >= new DateTime(propertyDateTimeValue.Year, propertyDateTimeValue.Month, 1);
				default: throw new NotImplementedException(searchWildcard.ToString());
			}
		}

		/// <summary>
		/// Gets whether you should use a custom predicate or generic evaluation logic to check for integer match.
		/// </summary>
		/// <param name="searchWildcard">Search wildcard option.</param>
		/// <param name="filterConditionValue">String filter to use for condition.</param>
		/// <param name="propertyValue">Candidate property value.</param>
		/// <param name="formatProvider">Format Provider that should be used when parsing values. When null CurrentCulture is used for culture aware parsing</param>
		/// <returns>True on default filter match or false if no match found.</returns>
		public static bool GetIsIntegerFilterMatch(ControlEnumerations.SearchWildcard searchWildcard, string filterConditionValue, object propertyValue, IFormatProvider formatProvider)
		{
			int propertyIntegerValue;

			// Get the candidate property integer value
			if (propertyValue is int) { propertyIntegerValue = (int)propertyValue; }
			else if (propertyValue is IConvertible) { propertyIntegerValue = ((IConvertible)propertyValue).ToInt32(formatProvider); }
			else { return GetIsDefaultFilterMatch(searchWildcard, filterConditionValue, propertyValue); }

			// Get the filter integer value
			int filterConditionIntegerValue;
			// A filter value that does not parse as a number falls back to text matching, so
			// typing "1" with Contains still matches 15, 21 and so on.
			if (!int.TryParse(filterConditionValue, System.Globalization.NumberStyles.Integer, formatProvider, out filterConditionIntegerValue))
				return GetIsDefaultFilterMatch(searchWildcard, filterConditionValue, propertyValue);

			// Contains acts as equality for numbers; StartsWith means greater than or equal to the
			// filter and EndsWith means less than or equal. For example, a filter of 10 with
			// StartsWith matches 10, 11 and above.
			switch (searchWildcard)
			{
				case ControlEnumerations.SearchWildcard.EqualTo:
				case ControlEnumerations.SearchWildcard.ContainsString:
					return filterConditionIntegerValue == propertyIntegerValue;
				case ControlEnumerations.SearchWildcard.StartsWith:
					return filterConditionIntegerValue <= propertyIntegerValue;
				case ControlEnumerations.SearchWildcard.EndsWith:
					return filterConditionIntegerValue >= propertyIntegerValue;
				default: throw new NotImplementedException(searchWildcard.ToString());
			}
		}

		/// <summary>
		/// Gets whether you should use a custom predicate or generic evaluation logic to check for decimal match.
		/// </summary>
		/// <param name="searchWildcard">Search wildcard option.</param>
		/// <param name="filterConditionValue">String filter to use for condition.</param>
		/// <param name="propertyValue">Candidate property value.</param>
		/// <param name="formatProvider">Format Provider that should be used when parsing values. When null CurrentCulture is used for culture aware parsing</param>
		/// <returns>True on default filter match or false if no match found.</returns>
		public static bool GetIsDecimalFilterMatch(ControlEnumerations.SearchWildcard searchWildcard, string filterConditionValue, object propertyValue, IFormatProvider formatProvider)
		{
			return GetIsDecimalFilterMatch(System.Globalization.NumberStyles.Number, searchWildcard, filterConditionValue, propertyValue, formatProvider);
		}

		/// <summary>
		/// Gets whether you should use a custom predicate or generic evaluation logic to check for currency match.
		/// </summary>
		/// <param name="searchWildcard">Search wildcard option.</param>
		/// <param name="filterConditionValue">String filter to use for condition.</param>
		/// <param name="propertyValue">Candidate property value.</param>
		/// <param name="formatProvider">Format Provider that should be used when parsing values. When null CurrentCulture is used for culture aware parsing</param>
		/// <returns>True on default filter match or false if no match found.</returns>
		public static bool GetIsCurrencyFilterMatch(ControlEnumerations.SearchWildcard searchWildcard, string filterConditionValue, object propertyValue, IFormatProvider formatProvider)
		{
			return GetIsDecimalFilterMatch(System.Globalization.NumberStyles.Currency, searchWildcard, filterConditionValue, propertyValue, formatProvider);
		}

		/// <summary>
		/// Gets whether you should use a custom predicate or generic evaluation logic to check for decimal match.
		/// </summary>
		/// <param name="numberStyles">Number styles to use for decimal parsing.</param>
		/// <param name="searchWildcard">Search wildcard option.</param>
		/// <param name="filterConditionValue">String filter to use for condition.</param>
		/// <param name="propertyValue">Candidate property value.</param>
		/// <param name="formatProvider">Format Provider that should be used when parsing values. When null CurrentCulture is used for culture aware parsing</param>
		/// <returns>True on default filter match or false if no match found.</returns>
		private static bool GetIsDecimalFilterMatch(System.Globalization.NumberStyles numberStyles, ControlEnumerations.SearchWildcard searchWildcard, string filterConditionValue, object propertyValue, IFormatProvider formatProvider)
		{
			decimal propertyDecimalValue;

			// Get the candidate property decimal value
			if (propertyValue is decimal) { propertyDecimalValue = (decimal)propertyValue; }
			else if (propertyValue is IConvertible) { propertyDecimalValue = ((IConvertible)propertyValue).ToDecimal(formatProvider); }
			else { return GetIsDefaultFilterMatch(searchWildcard, filterConditionValue, propertyValue); }

			// Get the filter decimal value
			decimal filterConditionDecimalValue;
			// Currency style accepts the currency symbol, so "$5" parses for a currency field but
			// falls back to text matching for a decimal field.
			if (!decimal.TryParse(filterConditionValue, numberStyles, formatProvider, out filterConditionDecimalValue))
				return GetIsDefaultFilterMatch(searchWildcard, filterConditionValue, propertyValue);

			switch (searchWildcard)
			{
				case ControlEnumerations.SearchWildcard.EqualTo:
				case ControlEnumerations.SearchWildcard.ContainsString:
					return filterConditionDecimalValue == propertyDecimalValue;
				case ControlEnumerations.SearchWildcard.StartsWith:
					return filterConditionDecimalValue <= propertyDecimalValue;
				case ControlEnumerations.SearchWildcard.EndsWith:
					return filterConditionDecimalValue >= propertyDecimalValue;
				default: throw new NotImplementedException(searchWildcard.ToString());
			}
		}

		/// <summary>
		/// Determines whether filter match is found for specified <paramref name="filterField"/> and <paramref name="propertyValue"/>.
		/// </summary>
		/// <param name="filterField">Filter field.</param>
		/// <param name="searchWildcard">The search wildcard.</param>
		/// <param name="filterConditionValue">Filter condition value.</param>
		/// <param name="propertyValue">Instance property value.</param>
		/// <returns>True if match was found or False for no match.</returns>
		private bool GetIsFilterMatch(FilterFieldInfo filterField, ControlEnumerations.SearchWildcard searchWildcard, string filterConditionValue, object propertyValue)
		{
			// Validate properties
			if (filterField == null) { throw new ArgumentNullException("filterField"); }

			switch (filterField.CompareType)
			{
				case FieldPropertyCompareType.String:

					// Return filter match
					return GetIsDefaultFilterMatch(searchWildcard, filterConditionValue, propertyValue);

				case FieldPropertyCompareType.DateTime:
	
					// Return filter match
					return GetIsDateTimeFilterMatch(searchWildcard, filterConditionValue, propertyValue, filterField.FormatProvider);

				case FieldPropertyCompareType.MonthYear:

					// Return filter match
					return GetIsMonthYearFilterMatch(searchWildcard, filterConditionValue, propertyValue, filterField.FormatProvider);

				case FieldPropertyCompareType.Integer:

					// Return filter match
					return GetIsIntegerFilterMatch(searchWildcard, filterConditionValue, propertyValue, filterField.FormatProvider);

				case FieldPropertyCompareType.Decimal:

					// Return filter match
					return GetIsDecimalFilterMatch(searchWildcard, filterConditionValue, propertyValue, filterField.FormatProvider);

				case FieldPropertyCompareType.Currency:

					// Return filter match
					return GetIsCurrencyFilterMatch(searchWildcard, filterConditionValue, propertyValue, filterField.FormatProvider);

				case FieldPropertyCompareType.Boolean:
					
					// Return filter match
					return GetIsBooleanFilterMatch(searchWildcard, filterConditionValue, propertyValue, filterField.FormatProvider);

				default: throw new NotImplementedException(filterField.CompareType.ToString());
			}
		}

		/// <summary>
		/// Gets whether you should use a custom predicate or generic evaluation logic to check for decimal match.
		/// </summary>
		/// <param name="filterField">The filter field.</param>
		/// <param name="filterConditionValue">String filter to use for condition.</param>
		/// <param name="instance">Candidate object instance.</param>
		/// <param name="searchWildcard">Decides how filter should be matched.</param>
		/// <returns>True on default filter match or false if no match found.</returns>
		private static bool GetIsCustomMatch(FilterFieldInfo filterField, 
			string filterConditionValue, object instance, ControlEnumerations.SearchWildcard searchWildcard)
		{
			// Validate properties
			if (filterField == null) { throw new ArgumentNullException("filterField"); }
			if (instance == null) { throw new ArgumentNullException("instance"); }

			// Let custom predicate to evaluate candidate result
			return filterField.CustomPredicate(filterField, filterConditionValue, instance, searchWildcard);
		}

		/// <summary>
		/// Initializes the default values of new filter condition.
		/// </summary>
		/// <param name="NewItem">The new Filter Condition.</param>
		private void InitializeNewFilterCondition(FilterConditionViewModel NewItem)
		{
			// Deferred so the field and wildcard are applied together without intermediate
			// updates.
			using (NewItem.DeferUpdate())
			{
				// Setup a default filter field
				NewItem.FilterFieldInfo = this.AllFilterFields.FirstOrDefault();

				// Setup default wildcard
				NewItem.WildcardType = this.AllWildcardTypes.Where(w => w.SearchWildcard == ControlEnumerations.SearchWildcard.ContainsString).FirstOrDefault();
			}
		}

		/// <summary>
		/// Raises HasFilterConditionValues changed notification.
		/// </summary>
		private void RaiseHasFilterConditionsValuesChanged()
		{
			OnPropertyChanged(() => HasFilterConditionValues);
		}

		#endregion Protected Methods

		#region Properties

		/// <summary>
		/// Gets the all filter conditions collection.
		/// </summary>
		/// <value>
		/// All filter conditions collection.
		/// </value>
		public IEnumerable<FilterConditionViewModel> AllFilterConditions
		{
			get { return this._AllFilterConditions; }
		}

		/// <summary>
		/// Gets whether FilterConditions collection has filter items.
		/// </summary>
		/// <value>
		/// True if FilterConditions has filter items and false if there is not filter conditions.
		/// </value>
		public bool HasFilterConditions
		{
			get { return this._AllFilterConditions.Count > 0; }
		}

		/// <summary>
		/// Gets all filter conditions collection view.
		/// </summary>
		/// <value>
		/// Collection view of all filter conditions.
		/// </value>
		public ICollectionView AllFilterConditionsView
		{
			get { return this._AllFilterConditionsView; }
		}

		/// <summary>
		/// Gets the first filter condition.
		/// </summary>
		/// <value>
		/// The first filter condition.
		/// </value>
		public FilterConditionViewModel FirstFilterCondition
		{
			// Read through the view, so any sorting on the view decides which condition counts as
			// first.
			get { return AllFilterConditionsView.Cast<FilterConditionViewModel>().FirstOrDefault(); }
		}

		/// <summary>
		/// Gets the all filter fields collection.
		/// </summary>
		/// <value>
		/// All filter fields collection.
		/// </value>
		public IEnumerable<FilterFieldInfo> AllFilterFields
		{
			get { return this._AllFilterFields; }
		}

		/// <summary>
		/// Gets the all wildcard types collection.
		/// </summary>
		/// <value>
		/// All wildcard types collection.
		/// </value>
		public IEnumerable<WildcardTypeInfo> AllWildcardTypes
		{
			get { return this._AllWildcardTypes; }
		}

		/// <summary>
		/// Gets the apply filter command.
		/// </summary>
		/// <value>
		/// The apply filter command.
		/// </value>
		public ICommand ApplyFilterCommand
		{
			get { return this._ApplyFilterCommand; }
		}

		/// <summary>
		/// Gets a value that tells whether a filter is being applied.
		/// </summary>
		/// <value>
		/// True when IsApplyingFilter; otherwise, False.
		/// </value>
		public bool IsApplyingFilter
		{
			// Interlocked keeps the count exact when the timer callback and the UI thread apply at
			// once; notification fires on every change, from whichever thread applied.
			get { return this._IsApplyingFilter > 0; }
			private set
			{
				// Update counter
				if (value)
				{
					Interlocked.Increment(ref this._IsApplyingFilter);
				}
				else
				{
					Interlocked.Decrement(ref this._IsApplyingFilter);
				}

				// Call property notification
				OnPropertyChanged(() => IsApplyingFilter);
			}
		}

		/// <summary>
		/// Gets or sets whether to use the Timer to apply the filter after a delay has occurred.
		/// </summary>
		/// <value>
		/// Uses apply timer when <c>true</c>; otherwise, <c>false</c>.
		/// </value>
		public bool UseApplyTimer
		{
			get { return _UseApplyTimer; }
			set
			{
				// Skip down if value has not changed
				if (_UseApplyTimer == value) { return; }

				// Set Class member
				_UseApplyTimer = value;

				// Notify change
				OnPropertyChanged(() => UseApplyTimer);
			}
		}

		/// <summary>
		/// Gets whether HasFilterConditionValues is true.
		/// </summary>
		/// <value>
		/// True if HasFilterConditionValues; otherwise, false.
		/// </value>
		public bool HasFilterConditionValues
		{
			get
			{
				return AllFilterConditions.Any(o => !string.IsNullOrEmpty(o.Value));
			}
		}

		/// <summary>
		/// Gets the active filter fields for filter conditions with values.
		/// </summary>
		/// <value>
		/// The active filter fields.
		/// </value>
		public IEnumerable<FilterFieldInfo> ActiveFilterFields
		{
			get
			{
				// Distinct allows several conditions on the same field to produce one entry; a
				// condition with a value but no field yields a null entry.
				return this.AllFilterConditions.Where(o => !string.IsNullOrEmpty(o.Value)).Select(o => o.FilterFieldInfo).Distinct();
			}
		}

		/// <summary>
		/// Gets the clear filter condition values command.
		/// </summary>
		/// <value>
		/// The clear filter condition values command.
		/// </value>
		public ICommand ClearFilterConditionValuesCommand
		{
			get { return this._ClearFilterConditionValuesCommand; }
		}

		#endregion Properties

		#region Events

		/// <summary>
		/// Occurs after the filtering has been applied.
		/// </summary>
		public event EventHandler FilterApplied;

		#endregion Events
	}
}
