/*
 * View model for the dashboard's payouts tab. It holds a date range, loads payouts for the
 * selected gateway through the dashboard provider, and opens a details window for the selected
 * payout. The filter command only marks the tab as needing a refresh, and LoadAsync reads FromDate
 * and ToDate when it runs. While the details window is open, IsLoading reports true, which
 * disables both commands until it closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nordabex.Providers.Payments.Core.Abstractions;
using Nordabex.Providers.Payments.Core.Dtos;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Utilities;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Controllers;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Properties;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels.Tabs
{
	public class PayoutsViewModel : DashboardTabViewModelBase
	{
		#region Members

		private DateTime _fromDate;
		private DateTime _toDate;
		private List<PayoutDto> _payouts;

		private bool _isShowingPayoutDetails;
		private PayoutDto _selectedPayout;

		private readonly DelegateCommand _filterCommand;
		private readonly DelegateCommand _showDetailsCommand;

		#endregion

		#region Constants

		/// <summary>
		/// Field labels passed to the validation attributes for their messages.
		/// </summary>
		private const string _fromDateString = "From Date";
		private const string _toDateString = "To Date";
		/// <summary>
		/// Outer limits for both dates, given as strings to the attributes below.
		/// </summary>
		private const string _maxDateString = "06/06/2079";
		private const string _minDateString = "01/01/1900";

		#endregion

		#region Properties

		public override Enumerations.DashboardTab DashboardTab => Enumerations.DashboardTab.Payouts;

		public DelegateCommand FilterCommand => _filterCommand;

		public DelegateCommand ShowDetailsCommand => _showDetailsCommand;

		public PayoutDto SelectedPayout
		{
			get { return _selectedPayout; }
			set
			{
				if (_selectedPayout == value)
					return;

				_selectedPayout = value;
				OnPropertyChanged(nameof(SelectedPayout));
			}
		}

		/// <summary>
		/// Compared with ToDate, so FromDate must not fall after it.
		/// </summary>
		[NordabexDateMaximumProperty(nameof(ToDate), ClientExceptionName._2228714590, _fromDateString, _toDateString)]

		[NordabexDateMaximum(_maxDateString, ClientExceptionName._2865277294, _fromDateString, _maxDateString)]
		[NordabexDateMinimum(_minDateString, ClientExceptionName._305780760, _fromDateString, _minDateString)]
		public DateTime FromDate
		{
			get { return _fromDate; }
			set
			{
				if (_fromDate == value)
					return;

				_fromDate = value;
				OnPropertyChanged(nameof(FromDate));
				// ToDate is announced too because its own rule compares it with FromDate, so its
				// validation state can change when FromDate does.
				OnPropertyChanged(nameof(ToDate));
			}
		}

		[NordabexDateMinimumProperty(nameof(FromDate), ClientExceptionName._2228714590, _fromDateString, _toDateString)]

		[NordabexDateMaximum(_maxDateString, ClientExceptionName._2865277294, _toDateString, _maxDateString)]
		[NordabexDateMinimum(_minDateString, ClientExceptionName._305780760, _toDateString, _minDateString)]
		public DateTime ToDate 
		{ 
			get { return _toDate; }
			set
			{
				if (_toDate == value)
					return;

				_toDate = value;
				OnPropertyChanged(nameof(ToDate));
				// FromDate is announced for the same reason, since its rule reads ToDate.
				OnPropertyChanged(nameof(FromDate));
			}
		}

		public List<PayoutDto> Payouts
		{
			get { return _payouts; }
			set
			{
				if (_payouts == value)
					return;

				_payouts = value;
				OnPropertyChanged(nameof(Payouts));
			}
		}

		public override bool IsLoading 
		{ 
			// An open details window counts as loading, so commands that require !IsLoading stay
			// off until it closes.
			get => base.IsLoading || IsShowingPayoutDetails; 
			protected set => base.IsLoading = value;
		}

		public bool IsShowingPayoutDetails
		{
			get { return _isShowingPayoutDetails; }
			private set
			{
				if (_isShowingPayoutDetails == value)
					return;

				_isShowingPayoutDetails = value;
				OnPropertyChanged(nameof(IsShowingPayoutDetails));
				// IsLoading depends on this flag, so listeners are told it changed as well.
				OnPropertyChanged(nameof(IsLoading));
			}
		}

		#endregion

		public PayoutsViewModel(IDashboardProvider dashboardProvider)
			: base(dashboardProvider)
		{
			// The default range runs from a month back to tomorrow: on 15 May, FromDate is 16
			// April and ToDate is 16 May.
			FromDate = DateTime.Today.AddMonths(-1).AddDays(1);
			ToDate = DateTime.Today.AddDays(1);

			Payouts = new List<PayoutDto>();

			_filterCommand = new DelegateCommand(ExecuteFilter, CanFilter);
			_showDetailsCommand = new DelegateCommand(DoShowDetails, CanShowDetails);

			ResetHasChanges();
		}

		#region Loading, Saving & Changes

		protected override async Task LoadAsync()
		{
			if (DashboardViewModel.SelectedGateway == null)
			{
				// The message joins the no-gateway text with the general load-failure text, and
				// the list is cleared so payouts from an earlier gateway do not stay visible.
				OnErrorGenerated(
					$"{Resources.NoSelectedGateway} {Resources.DashboardPayoutsLoadFail}");
				
				Payouts = new List<PayoutDto>();

				return;
			}

			try
			{
				var filter = new PayoutFilterDto()
				{
					FromDate = FromDate,
					ToDate = ToDate
				};

				var configuration = ProviderConfigurationUtils
					.CreateProviderConfiguration(DashboardViewModel.SelectedGateway);

				var payouts = await DashboardProvider.GetPayouts(configuration, filter);

				// Newest arrival first; a null result becomes an empty list, which then triggers
				// the no-payouts information message.
				Payouts = payouts?.OrderByDescending(p => p.ArrivalDate).ToList() ?? new List<PayoutDto>();

				if (!Payouts.Any())
					OnInfoGenerated(Resources.NoPayoutsFoundForFilters);
			}
			catch
			{
				// Every failure, including missing gateway settings or relay credentials thrown by
				// CreateProviderConfiguration, gets this one generic message and leaves Payouts as
				// it was.
				OnErrorGenerated(Resources.DashboardPayoutsLoadFail);
			}
		}

		#endregion

		#region Commands

		private bool CanFilter()
		{
			return !IsLoading && !HasErrors;
		}

		private bool CanShowDetails()
		{
			return !IsLoading && !HasErrors && SelectedPayout != null;
		}

		private void ExecuteFilter()
		{
			// Loads nothing itself; it only sets RequiresRefresh.
			RequiresRefresh = true;
		}

		/// <summary>
		/// async void, so every exception is caught here. The finally block clears the flag so the
		/// commands come back even after an error. SelectedPayout.Id depends on CanShowDetails
		/// having required a selected payout.
		/// </summary>
		private async void DoShowDetails()
		{
			IsShowingPayoutDetails = true;

			try
			{
				var configuration = ProviderConfigurationUtils.CreateProviderConfiguration(DashboardViewModel.SelectedGateway);

				await PayoutDetailsController.Show(
					SelectedPayout.Id,
					DashboardViewModel.SelectedGateway,
					configuration,
					DashboardProvider,
					DashboardViewModel.DashboardWindow);
			}
			catch (Exception ex)
			{
				OnErrorGenerated(ex.Message);
			}
			finally
			{
				IsShowingPayoutDetails = false;
			}
		}

		#endregion
	}
}
