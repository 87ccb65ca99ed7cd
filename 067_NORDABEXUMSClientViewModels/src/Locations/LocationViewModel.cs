/*
 * Wraps a Location model for editing. Number, description, parcel and region fields are exposed
 * directly, and the address, route, revenue class, owner and bill-group owner are exposed through
 * child view models. Each child setter keeps the two layers in step: it writes value.Model into
 * the Location, or an empty model when given null, and notifies the derived ID and text properties
 * that read from that child. Renumbering is staged: NewLocationNo holds the proposed number, and
 * the constructor subscribes to DataAnnotationSupport.PropertyError so that errors on
 * NewLocationNo are marked cancelled unless IsChangingLocationNo is true. The two address
 * summaries are rebuilt from the model's address on every read.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Shared.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text;
using AddressModel = NORDABEX.UMS.Shared.Models.Address;

namespace NORDABEX.UMS.Client.ViewModels.Locations
{
    public class LocationViewModel
        : ViewModelBase<Location>
    {
        public int LocationID
        {
            get
            {
                return Model.LocationID;
            }
        }


        #region LocationN

        /// <summary>
        /// Required and length-checked by the project's annotation attributes, and NewLocationNo
        /// carries the same pair.
        /// </summary>
        [NordabexRequired("location no")]
        [NordabexLocationNoLength]
        public string LocationNo
        {
            get
            {
                return Model.LocationNo;
            }
            set
            {
                if (Model.LocationNo != value)
                {
                    Model.LocationNo = value;

                    OnPropertyChanged(() => LocationNo);
                }
            }
        }

        /// <summary>
        /// While this is false, the PropertyError handler marks NewLocationNo's errors as
        /// cancelled.
        /// </summary>
        private bool _IsChangingLocationNo;
        public bool IsChangingLocationNo
        {
            get
            {
                return _IsChangingLocationNo;
            }
            set
            {
                if (_IsChangingLocationNo != value)
                {
                    _IsChangingLocationNo = value;

                    OnPropertyChanged(() => IsChangingLocationNo);
                    // Whether NewLocationNo's errors are cancelled depends on this flag, so its
                    // binding is told to re-read when the flag flips.
                    OnPropertyChanged(() => NewLocationNo);
                }
            }
        }

        private string _NewLocationNo;
        [NordabexRequired("location no")]
        [NordabexLocationNoLength]
        public string NewLocationNo
        {
            get
            {
                return _NewLocationNo;
            }
            set
            {
                // The raw value is compared before trimming, so setting " A1 " while "A1" is
                // stored still passes this check, stores "A1" and raises a notification.
                if (_NewLocationNo != value)
                {
                    // Null and empty both become string.Empty, so after the first set the getter
                    // never returns null. Before any set, it returns null.
                    if (!string.IsNullOrEmpty(value))
                    {
                        _NewLocationNo = value.Trim();
                    }
                    else
                    {
                        _NewLocationNo = string.Empty;
                    }

                    OnPropertyChanged(() => NewLocationNo);
                }
            }
        }

        #endregion


        #region RevenueClass

        private RevenueClassViewModel _RevenueClass;

        public RevenueClassViewModel RevenueClass
        {
            get
            {
                return _RevenueClass;
            }
            set
            {
                if (_RevenueClass == value) return;

                _RevenueClass = value;

                // Model.RevenueClass is never null. A null view model leaves an empty RevenueClass
                // in the model while _RevenueClass itself is null.
                if (value != null)
                    Model.RevenueClass = value.Model;
                else
                    Model.RevenueClass = new RevenueClass();

                OnPropertyChanged(() => RevenueClass);
                OnPropertyChanged(() => RevenueClassDesc);
            }
        }

        public string RevenueClassDesc
        {
            get
            {
                var revenue = RevenueClass;

                // Revenue can only be null after a caller sets null, because the constructor
                // always creates the wrapper.
                return revenue == null
                       ? string.Empty
                       : revenue.RevenueClassDesc;
            }
        }

        #endregion

        #region Route

        private RouteViewModel _Route;
        public RouteViewModel Route
        {
            get
            {
                return _Route;
            }
            set
            {
                if (_Route == value) return;

                _Route = value;

                // Same rule as RevenueClass: the model keeps an empty Route, and RouteNo and
                // RouteDesc return empty text while _Route is null.
                if (value != null)
                    Model.Route = value.Model;
                else
                    Model.Route = new Route();

                OnPropertyChanged(() => Route);
                OnPropertyChanged(() => RouteNo);
                OnPropertyChanged(() => RouteDesc);
            }
        }

        public string RouteNo
        {
            get
            {
                var route = Route;

                return route == null
                       ? string.Empty
                       : route.RouteNo;
            }
        }

        public string RouteDesc
        {
            get
            {
                var route = Route;

                return route == null
                       ? string.Empty
                       : route.RouteDesc;
            }
        }

        #endregion


        #region Address

        private LocationAddressViewModel _Address;
        public LocationAddressViewModel Address
        {
            get
            {
                return _Address;
            }
            set
            {
                if (_Address != value)
                {
                    _Address = value;

                    // A null view model puts a new LocationAddress into the model. The summary
                    // properties read Model.Address, not _Address.
                    Model.Address = value == null
                                  ? new LocationAddress()
                                  : value.Model;

                    OnPropertyChanged(() => Address);
                }
            }
        }

        #endregion


        #region Owner

        private CustomerViewModel _Owner;
        public CustomerViewModel Owner
        {
            get
            {
                return _Owner;
            }
            set
            {
                if (_Owner == value) return;

                _Owner = value;

                // A null owner leaves an empty Customer in the model, and OwnerName then returns
                // string.Empty.
                if (value != null)
                    Model.Owner = value.Model;
                else
                    Model.Owner = new Customer();

                OnPropertyChanged(() => Owner);
            }
        }

        public string OwnerName
        {
            get
            {
                var owner = Owner;

                return owner == null
                       ? string.Empty
                       : owner.CustomerName;
            }
        }

        #endregion


        #region BillGroupOwner

        private CustomerViewModel _BillGroupOwner;
        public CustomerViewModel BillGroupOwner
        {
            get
            {
                return _BillGroupOwner;
            }
            set
            {
                if (_BillGroupOwner == value) return;

                _BillGroupOwner = value;

                if (value != null)
                    Model.BillGroupOwner = value.Model;
                else
                    Model.BillGroupOwner = new Customer();

                OnPropertyChanged(() => BillGroupOwner);
                // BillGroupOwnerID and HasBillGroupOwner both derive from BillGroupOwner, so they
                // are refreshed together.
                OnPropertyChanged(() => BillGroupOwnerID);
                OnPropertyChanged(() => HasBillGroupOwner);
            }
        }

        public int BillGroupOwnerID
        {
            get
            {
                var owner = BillGroupOwner;

                return owner == null
                       ? 0
                       : owner.CustomerID;
            }
        }

        /// <summary>
        /// A null BillGroupOwner, or one whose CustomerID is 0 or below, counts as no bill-group
        /// owner.
        /// </summary>
        public bool HasBillGroupOwner
        {
            get
            {
                return BillGroupOwnerID > 0;
            }
        }

        #endregion


        public string LocationDesc
        {
            get
            {
                return Model.LocationDesc;
            }
            set
            {
                if (Model.LocationDesc == value) return;

                Model.LocationDesc = value;

                OnPropertyChanged(() => LocationDesc);
            }
        }

        public string ParcelNo
        {
            get
            {
                return Model.ParcelNo;
            }
            set
            {
                if (Model.ParcelNo == value) return;

                Model.ParcelNo = value;

                OnPropertyChanged(() => ParcelNo);
            }
        }

        /// <summary>
        /// Get or set Region.
        /// </summary>
        public string Region
        {
            get
            {
                return Model.Region;
            }
            set
            {
                if (Model.Region == value) return;

                Model.Region = value;

                OnPropertyChanged(() => Region);
            }
        }

        /// <summary>
        /// Joins street number, name, suffix, building and unit with single spaces. A part that
        /// appends nothing still leaves its space, so 12, Main, St, an empty building and unit 4
        /// give "12 Main St  4".
        /// </summary>
        public string StreetNoNameSuffixBuildingNoUnitNo
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Model.Address is cast to the Address model type to reach these fields.
                sb.Append(((AddressModel)Model.Address).StreetNo);
                sb.Append(' ');
                sb.Append(((AddressModel)Model.Address).StreetName);
                sb.Append(' ');
                sb.Append(((AddressModel)Model.Address).StreetSuffix);
                sb.Append(' ');
                sb.Append(((AddressModel)Model.Address).BuildingNo);
                sb.Append(' ');
                sb.Append(((AddressModel)Model.Address).UnitNo);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Same pattern with city, state abbreviation and ZIP in place of building and unit. The
        /// abbreviation is read through the address's State object.
        /// </summary>
        public string ShortAddress
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(((AddressModel)Model.Address).StreetNo);
                sb.Append(' ');
                sb.Append(((AddressModel)Model.Address).StreetName);
                sb.Append(' ');
                sb.Append(((AddressModel)Model.Address).StreetSuffix);
                sb.Append(' ');
                sb.Append(((AddressModel)Model.Address).City);
                sb.Append(' ');
                sb.Append(((AddressModel)Model.Address).State.StateAbv);
                sb.Append(' ');
                sb.Append(((AddressModel)Model.Address).ZIPCode);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Subscribes to the error event first, then fills missing children with empty models so
        /// every child view model wraps a real object shared with the Location.
        /// </summary>
        public LocationViewModel(Location Location) : base(Location)
        {
            DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;

            if (Model.Address == null) Model.Address = new LocationAddress();
            if (Model.Route == null) Model.Route = new Route();
            if (Model.RevenueClass == null) Model.RevenueClass = new RevenueClass();
            if (Model.Owner == null) Model.Owner = new Customer();
            if (Model.BillGroupOwner == null) Model.BillGroupOwner = new Customer();

            _Address = new LocationAddressViewModel(Model.Address);
            _Route = new RouteViewModel(Model.Route);
            _RevenueClass = new RevenueClassViewModel(Model.RevenueClass);
            _Owner = new CustomerViewModel(Model.Owner);
            _BillGroupOwner = new CustomerViewModel(Model.BillGroupOwner);
        }

        /// <summary>
        /// Only errors for NewLocationNo are touched, and errors for every other property pass
        /// through unchanged.
        /// </summary>
        private void DataAnnotationSupport_PropertyError(object sender, PropertyErrorEventArgs e)
        {
            if (e.PropertyName == "NewLocationNo")
                e.Cancel = !IsChangingLocationNo;
        }
    }
}
