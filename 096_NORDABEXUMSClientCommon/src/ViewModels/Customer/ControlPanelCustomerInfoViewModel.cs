/*
 * Holds the customer shown on a control panel, together with a filterable list of bill group
 * locations whose all-items view is sorted by LocationOwnerNaturalComparer. When location owners
 * enter or leave that list, the class subscribes to or unsubscribes from each owner's
 * RequestViewLocation event. It then re-raises any such request as its own RequestViewLocation,
 * passing the requesting owner as the payload.
 */
using NORDABEX.UMS.Client.ViewModels.Customers;
using System;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using System.Collections.Specialized;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Common.ViewModels.Customer
{
	public class ControlPanelCustomerInfoViewModel : ViewModelBase
	{

		private CustomerViewModel _Customer;
		public CustomerViewModel Customer
		{
			get
			{
				return _Customer;
			}
			set
			{
				if ((_Customer == value))
				{
					return;
				}

				_Customer = value;
				OnPropertyChanged(() => Customer);
			}
		}

		private readonly ObservableCollectionFilterConditionsViewModel<LocationOwnerViewModel> _BillGroupLocations;
		public ObservableCollectionFilterConditionsViewModel<LocationOwnerViewModel> BillGroupLocations
		{
			get
			{
				return _BillGroupLocations;
			}
		}


		public event EventHandler<EventArgs<LocationOwnerViewModel>> RequestViewLocation;


		public ControlPanelCustomerInfoViewModel()
		{
			_BillGroupLocations = new ObservableCollectionFilterConditionsViewModel<LocationOwnerViewModel>();
			// The custom sort applies to the all-items view, so owners appear in natural order
			// whatever order they are added in.
			_BillGroupLocations.AllItemsViewCustomSort = new LocationOwnerViewModel.LocationOwnerNaturalComparer();
			_BillGroupLocations.AllItemsCollectionChanged += BillGroupLocations_AllItemsCollectionChanged;
		}


		/// <summary>
		/// Only Add and Remove change subscriptions; other actions such as Replace or Reset fall
		/// through the switch and subscribe or unsubscribe nothing.
		/// </summary>
		void BillGroupLocations_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (LocationOwnerViewModel item in e.NewItems)
					{
						item.RequestViewLocation += LocationOwner_RequestViewLocation;
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (LocationOwnerViewModel item in e.OldItems)
					{
						item.RequestViewLocation -= LocationOwner_RequestViewLocation;
					}
					break;
			}
		}

		void LocationOwner_RequestViewLocation(object sender, EventArgs e)
		{
			// A sender that is not a LocationOwnerViewModel is ignored rather than forwarded.
			LocationOwnerViewModel OwnerViewModel = sender as LocationOwnerViewModel;
			if ((OwnerViewModel == null)) { return; }

			this.RaiseEvent(RequestViewLocation, OwnerViewModel);
		}


		/// <summary>
		/// Clearing the items before base disposal empties the location list while the instance is
		/// still intact.
		/// </summary>
		protected override void OnDispose()
		{
			BillGroupLocations.ClearItems();
			base.OnDispose();
		}

	}
}
