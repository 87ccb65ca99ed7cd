/*
 * Lets the user pick one route to split and one of its details. Routes are shown sorted and
 * grouped by bill period and then by cycle. Selecting a route loads its details once and caches
 * them per route ID. Next is enabled only when both a route and a detail are chosen. Leaving
 * forward copies those choices into the wizard's SplitRouteRequest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System.ServiceModel;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.Pages
{
	public class RouteSplitterPageViewModel : WizardPageViewModel<RouteChangeWizard>
	{
		#region Members

		private RouteDetail _selectedDetail;
		private DeepObservableCollection<RouteDetail> _routeDetails;
		private ObservableCollectionFilterConditionsViewModel<RouteVM> _routeFilterConditions;

		/// <summary>
		/// Keyed by RouteID and never cleared, so for the page's lifetime a route's details are
		/// loaded only once and the same collection is reused.
		/// </summary>
		private readonly Dictionary<int, DeepObservableCollection<RouteDetail>> _routeDetailCache;

		#endregion
		#region Properties

		/// <summary>
		/// Indicates whether the selected routes can be saved
		/// </summary>
		private bool _canSave => RouteFilterConditions?.SelectedItem != null && SelectedDetail != null;


		/// <summary>
		/// Gets or sets the selected Detail VM
		/// </summary>
		public RouteDetail SelectedDetail
		{
			get => _selectedDetail;
			set
			{
				if (_selectedDetail == value) return;
				_selectedDetail = value;
				OnPropertyChanged(nameof(SelectedDetail));
				// The detail choice is part of _canSave, so the Next button must be re-evaluated.
				RaiseCanMoveNextChanged();
			}
		}

		/// <summary>
		/// Gets or sets the collection of route details
		/// </summary>
		public DeepObservableCollection<RouteDetail> RouteDetails
		{
			get => _routeDetails;
			set
			{
				if (_routeDetails == value) return;
				_routeDetails = value;
				OnPropertyChanged(nameof(RouteDetails));
			}
		}

		/// <summary>
		/// Gets or sets the route filter conditions
		/// </summary>
		public ObservableCollectionFilterConditionsViewModel<RouteVM> RouteFilterConditions
		{
			get => _routeFilterConditions;
			set
			{
				if (_routeFilterConditions == value) return;
				_routeFilterConditions = value;
				OnPropertyChanged(nameof(RouteFilterConditions));
			}
		}

		#endregion
		#region Constructors

		public RouteSplitterPageViewModel()
		{
			Name = Globalization.GetMessage(ClientMessageName.LOCATION_PROPERTIES);
			Description = Globalization.GetMessage(ClientMessageName.SPLIT_ROUTE_DESC);
			_routeDetailCache = new Dictionary<int, DeepObservableCollection<RouteDetail>>();

			// Sorting reuses the comparer defined on the combiner page.
			_routeFilterConditions = new ObservableCollectionFilterConditionsViewModel<RouteVM>
			{
				AllItemsViewCustomSort = new RouteCombinerPageViewModel.RouteComparer()
			};
			_routeFilterConditions.AddFilterField("Route", "DisplayName");

			// Two grouping levels built from property paths on RouteVM: the outer level is the
			// bill period description and the inner level is the cycle code.
			_routeFilterConditions.AllItemsView.GroupDescriptions.AddRange(new List<PropertyGroupDescription>
			{
				new PropertyGroupDescription("Cycle.BillPeriod.BillPeriodDesc"),
				new PropertyGroupDescription("Cycle.CycleCode")
			});

			// Subscribed once, for the page's whole lifetime.
			_routeFilterConditions.SelectedItemChanged += RouteFilterConditions_SelectedItemChanged;
		}

		#endregion
		#region Overrides

		protected override bool GetCanCancelCore()
		{
			return true;
		}

		protected override bool GetCanFinishCore()
		{
			return false;
		}

		protected override bool GetCanMoveBackCore()
		{
			return true;
		}

		protected override bool GetCanMoveNextCore()
		{
			return _canSave;
		}


		protected override void OnActivated(MoveDirection direction)
		{
			// The list is filled only on forward entry while it is still empty. Later entries keep
			// the items and the selection, and changes to FormModel.RouteVMs are not picked up.
			if (direction != MoveDirection.Forward || RouteFilterConditions.AllItems.Any()) return;

			RouteFilterConditions.AllItems.AddRange(FormModel.RouteVMs.ToDeepObservableCollection());
		}

		protected override void OnDeactivated(MoveDirection direction)
		{
			// Going back, or leaving without both selections, leaves any existing request
			// untouched.
			if (direction != MoveDirection.Forward || !_canSave) return;
			UpdateSplitRouteRequest();
		}

		protected override bool ValidateMoveBackCore()
		{
			return true;
		}

		protected override bool ValidateMoveNextCore()
		{
			if (!_canSave)
			{
				// The error is shown, but the return value below still decides whether the move
				// happens.
				FormModel.ShowError(Globalization.GetMessage(ClientExceptionName.ATTEMPTED_SAVE_NONE_SELECTED));
			}
			return _canSave;
		}

		#endregion
		#region Events

		private void RouteFilterConditions_SelectedItemChanged(object sender, EventArgs e)
		{
			// Cleared first so that a detail from the previously selected route cannot stay
			// selected. With no route selected, the page is left with no details.
			SelectedDetail = null;
			RouteDetails = null;

			if (RouteFilterConditions.SelectedItem == null) return;

			// Example: selecting route 12, then 15, then 12 again calls LoadDetailsForSelection
			// once for 12 and once for 15. The third selection reuses the cached collection.
			if (!_routeDetailCache.ContainsKey(RouteFilterConditions.SelectedItem.RouteID))
				_routeDetailCache.Add(RouteFilterConditions.SelectedItem.RouteID, FormModel.LoadDetailsForSelection(new[] { RouteFilterConditions.SelectedItem }).ToDeepObservableCollection());

			RouteDetails = _routeDetailCache[RouteFilterConditions.SelectedItem.RouteID];

			// Needed because the SelectedDetail setter only raises the notice when the detail
			// actually changed.
			RaiseCanMoveNextChanged();
		}

		#endregion
		#region Methods

		private void UpdateSplitRouteRequest()
		{
			if (RouteFilterConditions?.SelectedItem == null) return;

			// The request is created on first use and kept on the wizard.
			if (FormModel.SplitRouteRequest == null)
				FormModel.SplitRouteRequest = new SplitRouteRequest();

			// Host fields are overwritten only when the route changes. Leaving again with the same
			// route keeps the RowVersion that was copied the first time.
			if (FormModel.SplitRouteRequest.HostRouteId != RouteFilterConditions.SelectedItem.RouteID)
			{
				FormModel.SplitRouteRequest.HostRouteId = RouteFilterConditions.SelectedItem.RouteID; // Host route id
				FormModel.SplitRouteRequest.HostRouteNumber = RouteFilterConditions.SelectedItem.RouteNo;
				FormModel.SplitRouteRequest.HostRouteDesc = RouteFilterConditions.SelectedItem.RouteDesc;
				FormModel.SplitRouteRequest.RowVersion = ((RouteVM)RouteFilterConditions.SelectedItem).RowVersion;
			}

			// The detail is written on every forward exit, even when the host route is unchanged.
			FormModel.SplitRouteRequest.RouteDetail = _selectedDetail;
		}


		#endregion

	}
}
