/*
 * Runs the wizard page where the user picks routes to combine by moving them from a left list to a
 * right list and then ordering them. The left list is sorted by RouteComparer and grouped by bill
 * period and cycle. The right list is sorted by each route's Order and grouped by bill period.
 * Moving a route right gives it the next Order within its bill period, and the up and down
 * commands swap Order with the nearest neighbour in the same bill period. Changing the selection
 * on either side reloads that side's route details through the form model. Moving forward needs at
 * least two right-side routes sharing one bill period, and leaving forward copies them into the
 * combine request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.Pages
{
	public class RouteCombinerPageViewModel : WizardPageViewModel<RouteChangeWizard>
	{
		/// <summary>
		/// Sorts by bill period description, then cycle code, then IsActive, then route number; a
		/// null route or null link in the chain yields null keys rather than an exception.
		/// </summary>
		public class RouteComparer : IComparer
		{
			private NaturalStringComparer naturalStringComparer;

			public RouteComparer()
			{
				naturalStringComparer = new NaturalStringComparer();
			}

			public int Compare(object x, object y)
			{
				RouteVM route = x as RouteVM;
				RouteVM route2 = y as RouteVM;
				int result = naturalStringComparer.Compare(route?.Cycle?.BillPeriod?.BillPeriodDesc, route2?.Cycle?.BillPeriod?.BillPeriodDesc);
				if (result == 0)
				{
					result = naturalStringComparer.Compare(route?.Cycle?.CycleCode, route2?.Cycle?.CycleCode);
				}
				if (result == 0)
				{
					// This local refers to the same comparer as the field. The IsActive values are
					// passed in swapped order, so this key sorts in the opposite direction to the
					// other three.
					NaturalStringComparer naturalStringComparer = this.naturalStringComparer;
					bool? obj = route2?.IsActive;
					result = naturalStringComparer.Compare(obj, route?.IsActive);
				}
				if (result == 0)
				{
					result = naturalStringComparer.Compare(route?.RouteNo, route2?.RouteNo);
				}
				return result;
			}
		}

		private class OrderComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				// Sorts by Order, e.g. Orders 3 and 5 give -2 so the first route goes first. If
				// either item is null the nullable difference is null and the result is 0; a
				// non-RouteVM item throws on the cast.
				return ((RouteVM)x)?.Order - ((RouteVM)y)?.Order ?? 0;
			}
		}

		public ICommand MoveUpCommand { get; private set; }

		public ICommand MoveDownCommand { get; private set; }

		/// <summary>
		/// Details of the routes selected on the left. OnActivated creates this collection, and
		/// LoadLeftSideSelection clears and refills that same instance rather than replacing it.
		/// </summary>
		private DeepObservableCollection<RouteDetail> selectedLeftRouteDetails;

		public DeepObservableCollection<RouteDetail> SelectedLeftRouteDetails
		{
			get
			{
				return selectedLeftRouteDetails;
			}
			set
			{
				if (selectedLeftRouteDetails != value)
				{
					OnPropertyChanging(() => SelectedLeftRouteDetails);
					selectedLeftRouteDetails = value;
					OnPropertyChanged(() => SelectedLeftRouteDetails);
				}
			}
		}

		/// <summary>
		/// Right-side counterpart of SelectedLeftRouteDetails, refilled by LoadRightSideSelection.
		/// </summary>
		private DeepObservableCollection<RouteDetail> selectedRightRouteDetails;

		public DeepObservableCollection<RouteDetail> SelectedRightRouteDetails
		{
			get
			{
				return selectedRightRouteDetails;
			}
			set
			{
				if (selectedRightRouteDetails != value)
				{
					OnPropertyChanging(() => SelectedRightRouteDetails);
					selectedRightRouteDetails = value;
					OnPropertyChanged(() => SelectedRightRouteDetails);
				}
			}
		}

		private RouteVM selectedRoute;

		public RouteVM SelectedRoute
		{
			get
			{
				return selectedRoute;
			}
			set
			{
				if (selectedRoute != value)
				{
					OnPropertyChanging(() => SelectedRoute);
					selectedRoute = value;
					OnPropertyChanged(() => SelectedRoute);
				}
			}
		}

		/// <summary>
		/// The right side is grouped only by bill period because Order numbers are assigned and
		/// swapped per bill period. Both sides filter on DisplayName under the label Route.
		/// </summary>
		public RouteCombinerPageViewModel()
		{
			base.Name = Globalization.GetMessage("MSG_COMBINE_ROUTES_NAME");
			base.Description = Globalization.GetMessage("MSG_COMBINE_ROUTES_DESCRIPTION");
			MoveLeftRightViewModel = new MoveLeftRightViewModel<RouteVM>();
			MoveLeftRightViewModel.LeftSideItemsFilterConditions.AddFilterField("Route", "DisplayName");
			MoveLeftRightViewModel.RightSideItemsFilterConditions.AddFilterField("Route", "DisplayName");
			MoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsViewCustomSort = new RouteComparer();
			MoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsViewCustomSort = new OrderComparer();
			string memberName = "Cycle.BillPeriod.BillPeriodDesc";
			MoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsView.GroupDescriptions.Add(new PropertyGroupDescription(memberName));
			MoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.GroupDescriptions.Add(new PropertyGroupDescription(memberName));
			MoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsView.GroupDescriptions.Add(new PropertyGroupDescription("Cycle.CycleCode"));
			MoveLeftRightViewModel.Moved += MoveLeftRightViewModel_Moved;
			MoveLeftRightViewModel.PropertyChanged += MoveLeftRightViewModel_PropertyChanged;
			MoveUpCommand = new DelegateCommand(MoveUp, CanMoveUp);
			MoveDownCommand = new DelegateCommand(MoveDown, CanMoveDown);
		}

		/// <summary>
		/// Selection changes on either list reload the details for that side; other property
		/// changes are ignored.
		/// </summary>
		private void MoveLeftRightViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			string propertyName = e.PropertyName;
			if (!(propertyName == "SelectedLeftSideViewItems"))
			{
				if (!(propertyName == "SelectedRightSideViewItems"))
				{
					return;
				}
			}
			else
			{
				LoadLeftSideSelection();
				return;
			}
			LoadRightSideSelection();
		}

		private void LoadLeftSideSelection()
		{
			// The form model turns the currently selected left-side routes into their details,
			// which then replace the collection's contents.
			IEnumerable<RouteDetail> items = base.FormModel.LoadDetailsForSelection(MoveLeftRightViewModel.SelectedLeftSideViewItems);
			SelectedLeftRouteDetails.Clear();
			SelectedLeftRouteDetails.AddRange(items);
		}

		private void LoadRightSideSelection()
		{
			IEnumerable<RouteDetail> items = base.FormModel.LoadDetailsForSelection(MoveLeftRightViewModel.SelectedRightSideViewItems);
			SelectedRightRouteDetails.Clear();
			SelectedRightRouteDetails.AddRange(items);
		}

		public MoveLeftRightViewModel<RouteVM> MoveLeftRightViewModel { get; private set; }

		protected override bool GetCanCancelCore()
		{
			return true;
		}

		protected override bool GetCanFinishCore()
		{
			return true;
		}

		protected override bool GetCanMoveBackCore()
		{
			return true;
		}

		protected override bool GetCanMoveNextCore()
		{
			return true;
		}

		protected override void OnActivated(MoveDirection direction)
		{
			// Only forward arrival reloads the lists, so coming back from a later page keeps the
			// user's choices.
			if (direction != MoveDirection.Forward)
			{
				return;
			}
			try
			{
				// The left list is refilled with every route from the form model and both detail
				// collections start empty.
				DeepObservableCollection<RouteVM> deepObservableCollection = base.FormModel.RouteVMs.ToDeepObservableCollection();
				IList<RouteVM> allItems = MoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItems;
				allItems.Clear();
				allItems.AddRange(deepObservableCollection);
				SelectedLeftRouteDetails = new DeepObservableCollection<RouteDetail>();
				SelectedRightRouteDetails = new DeepObservableCollection<RouteDetail>();
			}
			catch (Exception ex)
			{
				// Load failures are reported through the form model instead of propagating out of
				// the page.
				base.FormModel.ShowError(ex);
			}
		}

		protected override void OnDeactivated(MoveDirection direction)
		{
			if (direction == MoveDirection.Forward)
			{
				// Sorted by Order across all right-side routes; ValidateMoveNextCore has already
				// required one bill period and at least two routes, so First has an item. With
				// Orders 1, 2 and 3, the route with Order 1 supplies the cycle, route number and
				// description.
				IOrderedEnumerable<RouteVM> source = from r in MoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems
					orderby r.Order
					select r;
				RouteVM routeVM = source.First();
				CombineRoutesRequestVM combineRoutesRequest = base.FormModel.CombineRoutesRequest;
				combineRoutesRequest.RoutesToCombine.Clear();
				combineRoutesRequest.RoutesToCombine.AddRange(source);
				combineRoutesRequest.Cycle = routeVM.Cycle;
				combineRoutesRequest.RouteNo = routeVM.RouteNo;
				combineRoutesRequest.RouteDesc = routeVM.RouteDesc;
			}
			else if (direction == MoveDirection.Back)
			{
				// Going back empties the right list; the Order values already set on those routes
				// stay as they are.
				MoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Clear();
			}
		}

		protected override bool ValidateMoveBackCore()
		{
			return true;
		}

		protected override bool ValidateMoveNextCore()
		{
			if (MoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Count() < 2)
			{
				MessageBox.Show(Globalization.GetMessage("MSG_MUST_SELECT_2_ROUTES"), base.FormModel.FormText);
				return false;
			}
			// Exactly one distinct bill period ID must appear among the chosen routes.
			if (MoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Select((RouteVM r) => r.Cycle.BillPeriod.BillPeriodID).Distinct()
				.Count() != 1)
			{
				MessageBox.Show(Globalization.GetMessage("MSG_ROUTES_MUST_HAVE_MATCHING_BILL_PERIODS"), base.FormModel.FormText);
				return false;
			}
			return true;
		}

		private void MoveLeftRightViewModel_Moved(object sender, MoveLeftRightEventArgs<IEnumerable<RouteVM>> e)
		{
			if (e.Direction == MoveLeftRightDirection.Right || e.Direction == MoveLeftRightDirection.AllRight)
			{
				foreach (RouteVM route in e.Value)
				{
					// The moved route gets the highest Order among right-side routes in its bill
					// period plus one. For example, with Orders 1 and 2 already present it gets 3;
					// with none present the max is null, so it gets 1.
					route.Order = MoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Where((RouteVM r) => r.Cycle.BillPeriod.BillPeriodID == route.Cycle.BillPeriod.BillPeriodID).Max((RouteVM r) => (int?)r.Order).GetValueOrDefault() + 1;
				}
				// The filter is reapplied so the right view re-sorts by the new Order values, then
				// the left details reload because the moved routes left that selection.
				MoveLeftRightViewModel.RightSideItemsFilterConditions.ApplyFilter();
				LoadLeftSideSelection();
			}
			if (e.Direction == MoveLeftRightDirection.Left || e.Direction == MoveLeftRightDirection.AllLeft)
			{
				LoadRightSideSelection();
			}
		}

		/// <summary>
		/// Looks for the route with the next higher Order in the selected route's bill period. With
		/// Orders 1, 2 and 3 and route 3 selected there is none, so the command is disabled; it is
		/// also disabled when nothing is selected.
		/// </summary>
		private bool CanMoveDown()
		{
			RouteVM selected = MoveLeftRightViewModel.SelectedRightSideViewItems.FirstOrDefault();
			RouteVM obj = (from r in MoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems
				where r.Cycle.BillPeriod.BillPeriodID == selected?.Cycle?.BillPeriod?.BillPeriodID
				where r.Order > selected?.Order
				orderby r.Order
				select r).FirstOrDefault();
			if (selected != null && obj != null)
			{
				return obj.Cycle.BillPeriod.BillPeriodID == selected.Cycle.BillPeriod.BillPeriodID;
			}
			return false;
		}

		/// <summary>
		/// Relies on CanMoveDown having found a neighbour, so First succeeds. If the selected route
		/// has Order 2 and the next has 3, they swap to 3 and 2, and ApplyFilter re-sorts the view.
		/// </summary>
		private void MoveDown()
		{
			RouteVM selected = MoveLeftRightViewModel.SelectedRightSideViewItems.First();
			RouteVM routeVM = (from r in MoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems
				where r.Cycle.BillPeriod.BillPeriodID == selected.Cycle.BillPeriod.BillPeriodID
				where r.Order > selected.Order
				orderby r.Order
				select r).First();
			int order = selected.Order;
			selected.Order = routeVM.Order;
			routeVM.Order = order;
			MoveLeftRightViewModel.RightSideItemsFilterConditions.ApplyFilter();
		}

		/// <summary>
		/// Mirror of CanMoveDown, looking for the nearest lower Order in the same bill period.
		/// </summary>
		private bool CanMoveUp()
		{
			RouteVM selected = MoveLeftRightViewModel.SelectedRightSideViewItems.FirstOrDefault();
			RouteVM obj = (from r in MoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems
				where r.Cycle.BillPeriod.BillPeriodID == selected?.Cycle?.BillPeriod?.BillPeriodID
				where r.Order < selected?.Order
				orderby r.Order descending
				select r).FirstOrDefault();
			if (selected != null && obj != null)
			{
				return obj.Cycle.BillPeriod.BillPeriodID == selected.Cycle.BillPeriod.BillPeriodID;
			}
			return false;
		}

		/// <summary>
		/// Swaps Order with that lower neighbour, e.g. 2 and 1 become 1 and 2, then re-sorts the
		/// view.
		/// </summary>
		private void MoveUp()
		{
			RouteVM selected = MoveLeftRightViewModel.SelectedRightSideViewItems.First();
			RouteVM routeVM = (from r in MoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems
				where r.Cycle.BillPeriod.BillPeriodID == selected.Cycle.BillPeriod.BillPeriodID
				where r.Order < selected.Order
				orderby r.Order descending
				select r).First();
			int order = selected.Order;
			selected.Order = routeVM.Order;
			routeVM.Order = order;
			MoveLeftRightViewModel.RightSideItemsFilterConditions.ApplyFilter();
		}
	}
}
