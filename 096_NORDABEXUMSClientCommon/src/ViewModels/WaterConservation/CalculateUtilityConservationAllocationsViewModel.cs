using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.WaterConservation;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.SDK.Common.Utils.Extensions.DataRecords;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Shared.Models.WaterConservation;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.Common.ViewModels.WaterConservation
{
	/// <summary>
	/// Represents a view model for calculating conservation allocations.
	/// </summary>
	/// <seealso cref="NORDABEX.UMS.Client.ViewModels.ViewModelBase"/>
	[SuppressMessage("ReSharper", "UnusedMember.Global")]
	public class CalculateUtilityConservationAllocationsViewModel : FormViewModelBase
	{
		#region Fields.

		/// <summary>
		/// Counter rather than a flag so overlapping refreshes keep IsRefreshing true until the
		/// last one finishes; changed only through Interlocked in the IsRefreshing setter.
		/// </summary>
		int _IsRefreshing;
		/// <summary>
		/// Set after the first completed refresh. Before it, every loaded type starts selected and
		/// limit option changes do not trigger a refresh.
		/// </summary>
		bool HasRefreshedOnce;
		/// <summary>
		/// Raised while OK turns on limit option validation, so property changes caused by that
		/// validation do not start a refresh.
		/// </summary>
		bool IsValidatingLimitOptions;
		readonly BaseLimitOptionsViewModel _BaseLimitOptionsViewModel;
		readonly ObservableCollectionFilterConditionsViewModel<SelectableConservationAllocationTypeViewModel> _AllocationTypes;
		DateTime _FromDate;
		DateTime _ToDate;
		DateTime _HistoryDate;
		readonly DelegateCommand _SelectAllTypesCommand;
		readonly DelegateCommand _UnselectAllTypesCommand;
		readonly DelegateCommand _OKCommand;
		readonly DelegateCommand _CloseCommand;

		#endregion

		#region Class methods.

		/// <summary>
		/// Creates the calculate utility conservation allocations view model for a single customer location.
		/// </summary>
		/// <param name="customerID">The customer identifier.</param>
		/// <param name="locationID">The location identifier.</param>
		/// <returns>The calculate utility conservation allocations view model.</returns>
		public static CalculateUtilityConservationAllocationsViewModel CreateCalculateCustomerLocation(int customerID, int locationID)
		{
			// LimitResults = 1 asks for at most one row. An empty or null result means the
			// customer and location pair is not known.
			var lookupResults = RemoteObjects.Invoke<ICommonUtils, ModelCollection<CustomerLocationResult>>(r => r.ListCustomerLocationByID(new CustomerLocationIDSearchCriterion { LimitResults = 1, CustomerID = customerID, LocationID = locationID }));
			if(lookupResults == null || lookupResults.Count == 0)
			{
				// Returning null to indicate the form should not be shown.
				return null;
			}

			var result = new CalculateUtilityConservationAllocationsViewModel();
			// Default to 1 service location for limit type.
			result.BaseLimitOptionsViewModel.SelectedLimitOptionInfo = result.BaseLimitOptionsViewModel.LimitOptions.Where(o => o.LimitOptions == FWK.UI.ControlEnumerations.LimitOptions.ToOneLimit).FirstOrDefault();
			// Set before Refresh so the first load of allocation types uses this single location
			// as its limit.
			result.BaseLimitOptionsViewModel.CustomerLocationLookupResult = lookupResults.First();
			result.Refresh();
			return result;
		}

		#endregion

		#region Construction.

		/// <summary>
		/// Initializes a new instance of the <see cref="CalculateUtilityConservationAllocationsViewModel"/> class.
		/// </summary>
		public CalculateUtilityConservationAllocationsViewModel()
		{
			_OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
			_CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
			_SelectAllTypesCommand = new DelegateCommand(DoSelectAllTypesCommand, CanDoSelectAllTypesCommand);
			_UnselectAllTypesCommand = new DelegateCommand(DoUnselectAllTypesCommand, CanDoUnselectAllTypesCommand);
			_AllocationTypes = new ObservableCollectionFilterConditionsViewModel<SelectableConservationAllocationTypeViewModel>();
			// The constructor does not refresh; callers must call Refresh, as
			// CreateCalculateCustomerLocation does.
			_BaseLimitOptionsViewModel = BaseLimitOptionsViewModel.Create(AccessManager.CompanyID, false);
			// Default to 1 service location for limit type.
			_BaseLimitOptionsViewModel.SelectedLimitOptionInfo = _BaseLimitOptionsViewModel.LimitOptions.Where(o => o.LimitOptions == FWK.UI.ControlEnumerations.LimitOptions.ToOneLimit).FirstOrDefault();
			// Subscribed after the default limit option is set, so the default does not raise a
			// refresh through this handler.
			_BaseLimitOptionsViewModel.PropertyChanged += BaseLimitOptionsViewModel_PropertyChanged;
			_FromDate = DateTime.Today;
			// All three dates start as today, so both date rules hold at first (today <= today).
			_ToDate = _FromDate;
			_HistoryDate = _FromDate;
		}

		#endregion

		#region Refreshing.

		/// <summary>
		/// Gets a value indicating whether this instance is refreshing.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is refreshing; otherwise, <c>false</c>.
		/// </value>
		public bool IsRefreshing
		{
			// A true setter increments and a false setter decrements, so every true must be paired
			// with a false, as the finally block in RefreshCore does.
			get { return _IsRefreshing > 0; }
			private set
			{
				if (value)
					Interlocked.Increment(ref _IsRefreshing);
				else
					Interlocked.Decrement(ref _IsRefreshing);

				OnPropertyChanged(() => IsRefreshing);
			}
		}

		readonly object RefreshLock = new object();

		/// <summary>
		/// Refreshes this instance.
		/// </summary>
		public void Refresh()
		{
			// Runs the server call on a background thread so the form stays responsive;
			// IsBackground keeps a pending refresh from holding the process open on exit.
			var thread = new Thread(TryRefresh) { IsBackground = true };
			thread.Start();
		}

		/// <summary>
		/// Thread entry point. Every exception is caught and shown, because an unhandled exception
		/// on this thread would end the process.
		/// </summary>
		void TryRefresh()
		{
			try
			{
				RefreshCore();
			}
			catch (FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		void RefreshCore()
		{
			// Serialises refreshes, so a refresh started by a limit option change waits for the
			// current one instead of clearing the list while it is being filled.
			lock (RefreshLock)
			{
				IsRefreshing = true;
				UseWaitCursor = true;

				try
				{
					RefreshAllocationTypesCore();
				}
				finally
				{
					UseWaitCursor = false;
					IsRefreshing = false;

					// Set in finally, so a failed first refresh still enables automatic refreshes
					// and selection keeping.
					if (!HasRefreshedOnce)
						HasRefreshedOnce = true;
				}
			}
		}

		void RefreshAllocationTypesCore()
		{
			// Guards the rule that this only runs inside RefreshCore, with the counter raised and
			// the lock held.
			if (!IsRefreshing)
				throw new InvalidOperationException("Can only call while refreshing.");

			// Remember currently selected types...

			var existingSelectedTypes = AllocationTypes.AllItems.Where(o => o.IsSelected).Select(o => o.AllocationTypeID).ToArray();
			// Selected IDs are captured before clearing. If the server then returns nothing, the
			// list stays empty and those selections are lost.
			AllocationTypes.ClearItems();

			// The server returns only the distinct types that apply to the current limit options,
			// given as XML.
			var dt = RemoteObjects.Invoke<ICompanyUtils, DataTable>(r => r.GetDistinctConservationAllocationTypes(BaseLimitOptionsViewModel.Export().GetXml()));

			// Nothing to show; bail.

			if (dt == null || dt.Rows.Count == 0)
				return;

			// Convert from database rows to model.

			var items = dt.Rows.Cast<DataRow>().Select(o => new ConservationAllocationType { AllocationTypeID = o.GetValue<int>("AllocationTypeID"), Description = o.GetValue<string>("AllocationType") });

			// Batches the adds so the view updates once rather than once per row.
			using (AllocationTypes.DeferUpdate())
			{
				foreach (var item in items)
				{
					// After the first refresh, only types whose ID was selected before stay
					// selected. Types that are new to the list start unselected.
					AllocationTypes.AllItems.Add(new SelectableConservationAllocationTypeViewModel(item)
					{
						IsSelected = !HasRefreshedOnce || existingSelectedTypes.Contains(item.AllocationTypeID)
					});
				}
			}

			// Filtering is applied after the deferred update ends, so it sees the full list.
			AllocationTypes.ApplyFilter();

			// Ensure a selected allocation type is set for highlighting and updating user controls.

			if (!AllocationTypes.AllItemsView.IsEmpty && AllocationTypes.SelectedItem == null)
				AllocationTypes.AllItemsView.MoveCurrentToFirst();
		}

		#endregion

		#region Public properties.

		/// <summary>
		/// Gets the base limit options view model.
		/// </summary>
		/// <value>The base limit options view model.</value>
		public BaseLimitOptionsViewModel BaseLimitOptionsViewModel
		{
			get { return _BaseLimitOptionsViewModel; }
		}

		/// <summary>
		/// Gets the allocations types.
		/// </summary>
		/// <value>The allocations types.</value>
		public ObservableCollectionFilterConditionsViewModel<SelectableConservationAllocationTypeViewModel> AllocationTypes
		{
			get { return _AllocationTypes; }
		}

		/// <summary>
		/// Gets or sets the allocation "from date".
		/// </summary>
		/// <value>The "from date".</value>
		[NordabexIsTrueProperty("IsFromDateRangeValid", ClientExceptionName.FromDateMustBeSmallerThanToDate, "From date", "to date")]
		public DateTime FromDate
		{
			get { return _FromDate; }
			set
			{
				if (_FromDate == value)
					return;

				_FromDate = value;
				OnPropertyChanged(() => FromDate);
				// The From date takes part in both the range rule and the history rule, so the
				// other two dates are re-raised to update their validation display.
				OnPropertyChanged(() => ToDate);
				OnPropertyChanged(() => HistoryDate);
				OnPropertyChanged(() => IsFromDateRangeValid);
				OnPropertyChanged(() => IsHistoryDateValid);
			}
		}

		/// <summary>
		/// Gets or sets the allocation "to date".
		/// </summary>
		/// <value>The "to date".</value>
		[NordabexIsTrueProperty("IsFromDateRangeValid", ClientExceptionName.FromDateMustBeSmallerThanToDate, "From date", "to date")]
		public DateTime ToDate
		{
			get { return _ToDate; }
			set
			{
				if (_ToDate == value)
					return;

				_ToDate = value;
				OnPropertyChanged(() => ToDate);
				OnPropertyChanged(() => FromDate);
				OnPropertyChanged(() => IsFromDateRangeValid);
			}
		}

		/// <summary>
		/// Gets or sets the allocation "history date".
		/// </summary>
		/// <value>The "history date".</value>
		[NordabexIsTrueProperty("IsHistoryDateValid", ClientExceptionName.FromDateMustBeSmallerThanToDate, "History date", "from date")]
		public DateTime HistoryDate
		{
			get { return _HistoryDate; }
			set
			{
				if (_HistoryDate == value)
					return;

				_HistoryDate = value;
				OnPropertyChanged(() => HistoryDate);
				OnPropertyChanged(() => FromDate);
				OnPropertyChanged(() => IsHistoryDateValid);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the "from date" is valid.
		/// </summary>
		/// <value><c>true</c> if the "from date" is valid; otherwise, <c>false</c>.</value>
		public bool IsFromDateRangeValid
		{
			// Only the date parts are compared, so times of day are ignored. Equal dates are
			// valid.
			get { return FromDate.Date <= ToDate.Date; }
		}

		/// <summary>
		/// Gets a value indicating whether the "history" date is valid.
		/// </summary>
		/// <value><c>true</c> if the "history" date is valid; otherwise, <c>false</c>.</value>
		public bool IsHistoryDateValid
		{
			// The history date may equal the from date but must not be later.
			get { return HistoryDate.Date <= FromDate.Date; }
		}

		/// <summary>
		/// Gets the select all allocation types command.
		/// </summary>
		/// <value>The select all allocation types command.</value>
		public ICommand SelectAllTypesCommand
		{
			get { return _SelectAllTypesCommand; }
		}

		/// <summary>
		/// Gets the unselect all allocation types command.
		/// </summary>
		/// <value>The unselect all allocation types command.</value>
		public ICommand UnselectAllTypesCommand
		{
			get { return _UnselectAllTypesCommand; }
		}

		void BaseLimitOptionsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Allocation types are only refreshed automatically after the first refresh.

			if (HasRefreshedOnce && !IsValidatingLimitOptions)
				Refresh();
		}

		#endregion

		#region Public commands.

		/// <summary>
		/// Gets the OK command.
		/// </summary>
		/// <value>The OK command.</value>
		public ICommand OKCommand
		{
			get { return _OKCommand; }
		}

		/// <summary>
		/// Gets the close command.
		/// </summary>
		/// <value>The close command.</value>
		public ICommand CloseCommand
		{
			get { return _CloseCommand; }
		}

		#endregion

		#region Protected overrides.

		/// <summary>
		/// Gets the form text.
		/// </summary>
		/// <returns>The form text.</returns>
		protected override string GetFormText()
		{
			return ResourceHolder.GetString("CalculateConservationAllocations");
		}

		#endregion

		#region Command methods.

		void DoSelectAllTypesCommand()
		{
			if (!CanDoSelectAllTypesCommand())
				return;

			// Copied to an array first because setting IsSelected may change what the Where filter
			// would yield while the loop runs.
			foreach (var item in AllocationTypes.AllItems.Where(o => !o.IsSelected).ToArray())
				item.IsSelected = true;
		}

		bool CanDoSelectAllTypesCommand()
		{
			if (IsRefreshing)
				return false;

			return AllocationTypes.AllItems.Any(o => !o.IsSelected);
		}

		void DoUnselectAllTypesCommand()
		{
			if (!CanDoUnselectAllTypesCommand())
				return;

			foreach (var item in AllocationTypes.AllItems.Where(o => o.IsSelected).ToArray())
				item.IsSelected = false;
		}

		bool CanDoUnselectAllTypesCommand()
		{
			if (IsRefreshing)
				return false;

			return AllocationTypes.AllItems.Any(o => o.IsSelected);
		}

		void DoOKCommand()
		{
			if (!CanDoOKCommand())
				return;

			// Brackets only the change to IsValidating. The finally block clears the flag even if
			// validation throws.
			IsValidatingLimitOptions = true;
			try
			{
				if (!BaseLimitOptionsViewModel.IsValidating)
					BaseLimitOptionsViewModel.IsValidating = true;
			}
			finally
			{
				IsValidatingLimitOptions = false;
			}

			// This instance is validated after the limit options, so errors from both show at once
			// before the IsValid check.
			if (!IsValidating)
				IsValidating = true;

			// Don't continue unless valid.
			if (!BaseLimitOptionsViewModel.IsValid || !IsValid)
				return;

			// Collect the selected allocation types.

			var selectedAllocationTypes = AllocationTypes.AllItems.Where(o => o.IsSelected).ToArray();
			// Checked again here because the selection can change between CanDoOKCommand and this
			// point.
			if (!selectedAllocationTypes.Any())
				return;

			var Params = new CalculateConservationAllocationsParameters
			{
				LimitXML = _BaseLimitOptionsViewModel.Export().GetXml(),
				AllocationTypes = new ModelCollection<ConservationAllocationType>(selectedAllocationTypes.Select(o => o.Model)),
				FromDate = FromDate,
				ToDate = ToDate,
				HistoryDate = HistoryDate,
				UserAltered = new User { UserIDNo = AccessManager.UserIDNo }
			};

			try
			{
				RemoteObjects.Invoke<IWaterConservation>(r =>
				{
					r.CalculateConservationAllocations(Params);
				});

				// The form closes only when the server call succeeds. On failure it stays open
				// with the error shown.
				RaiseRequestClose(true);
			}
			catch (FacadeException ex)
			{
				this.ShowMessageBox(ex);
			}
			catch (Exception ex)
			{
				this.ShowMessageBox(ex);
			}
		}

		bool CanDoOKCommand()
		{
			if (IsRefreshing)
				return false;

			// OK stays disabled while refreshing, and while no type is selected.
			return AllocationTypes.AllItems.Any(o => o.IsSelected);
		}

		void DoCloseCommand()
		{
			if (!CanDoCloseCommand())
				return;

			RaiseRequestClose(false);
		}

		bool CanDoCloseCommand()
		{
			return true;
		}

		#endregion
	}
}
