/*
 * Binds a ConservationAssociation model that links an allocation detail to a customer and a
 * service location. Each of the three is held as a child view model, and its ID is surfaced as a
 * flat property, together with the detail's description and the location's rate. The constructor
 * replaces any null reference among the three on the model with an empty object before wrapping
 * it, so each child view model shares the model's instance. All three setters follow the same
 * steps: return if unchanged, cache the view model, write its model to the parent (or an empty
 * object on null), and notify the property along with everything computed from it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.Shared.Models.WaterConservation;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.ServiceLocation;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;


namespace NORDABEX.UMS.Client.ViewModels.WaterConservation
{
    /// <summary>
    /// View model for working with a ConservationAssociation.
    /// </summary>
    public class ConservationAssociationViewModel : ViewModelBase<ConservationAssociation>
    {
        #region Member Data

        private AllocationDetailViewModel _AllocationDetail;
        private CustomerViewModel _Customer;
        private ServiceLocationViewModel _ServiceLocation;
        #endregion Member Data

        #region Properties

        public int ConservationAssociationID
        {
            get { return this.Model.ConservationAssociationID; }
        }

        /// <summary>
        /// Range validation works through AllocationDetailID, which reads 0 when no detail is set.
        /// A cleared detail therefore fails the lower bound of 1.
        /// </summary>
        [NordabexRangeProperty("AllocationDetailID", 1, int.MaxValue, FWK.UI.ControlEnumerations.ClientExceptionName.NotNullValue, "allocation detail")]
        public AllocationDetailViewModel AllocationDetail
        {
            get { return _AllocationDetail; }
            set
            {
                if (_AllocationDetail == value)
                {
                    return;
                }
                _AllocationDetail = value;
                if (value != null)
                { this.Model.AllocationDetail = value.Model; }
                else { this.Model.AllocationDetail = new AllocationDetail(); }
                OnPropertyChanged(() => AllocationDetail);
                OnPropertyChanged(() => AllocationDetailID);
                // The description is read from the allocation detail, so it must be refreshed
                // along with the ID.
                OnPropertyChanged(() => AllocationDetailDescription);
            }
        }

        public int AllocationDetailID
        {
            get
            {
                return this.AllocationDetail == null ? 0 :
                    this.AllocationDetail.AllocationDetailID;
            }
        }

        public String AllocationDetailDescription
        {
            get
            {
                // Reads AllocationDetailViewModel.Description, which comes from the detail model's
                // Description. It returns an empty string when no detail is set.
                return this.AllocationDetail == null ? string.Empty : this.AllocationDetail.Description; 
                    
            }
        }

        [NordabexRangeProperty("CustomerID", 1, int.MaxValue, FWK.UI.ControlEnumerations.ClientExceptionName.NotNullValue, "customer")]
        public CustomerViewModel Customer
        {
            get { return _Customer; }
            set
            {
                if (_Customer == value)
                {
                    return;
                }
                _Customer = value;
                // As with the other references, null makes CustomerID read 0 for validation while
                // the model receives an empty Customer.
                if (value != null)
                { this.Model.Customer = value.Model; }
                else { this.Model.Customer = new Customer(); }
                OnPropertyChanged(() => Customer);
                OnPropertyChanged(() => CustomerID);
            }
        }

        public int CustomerID
        {
            get
            {
                return this.Customer == null ? 0 :
                    this.Customer.CustomerID;
            }
        }

        [NordabexRangeProperty("ServiceLocationID", 1, int.MaxValue, FWK.UI.ControlEnumerations.ClientExceptionName.NotNullValue, "service location")]
        public ServiceLocationViewModel ServiceLocation
        {
            get { return _ServiceLocation; }
            set
            {
                if (_ServiceLocation == value)
                {
                    return;
                }
                _ServiceLocation = value;
                if (value != null)
                { this.Model.ServiceLocation = value.Model; }
                else { this.Model.ServiceLocation = new NORDABEX.UMS.Shared.Models.ServiceLocation(); }
                OnPropertyChanged(() => ServiceLocation);
                OnPropertyChanged(() => ServiceLocationID);
                // RateID is taken from the service location, so switching locations must notify it
                // too. Otherwise bound rate fields would keep showing the old location's value.
                OnPropertyChanged(() => RateID);
            }
        }

        public int ServiceLocationID
        {
            get
            {
                return this.ServiceLocation == null ? 0 :
                    this.ServiceLocation.ServiceLocationID;
            }
        }

        public int RateID
        {
            get
            {
                // Returns 0 when there is no service location; otherwise the rate comes from
                // ServiceLocationViewModel.RateID.
                return this.ServiceLocation == null ? 0 :
                   this.ServiceLocation.RateID;
            } 
        }
        #endregion Properties

        #region Constructor
        
        public ConservationAssociationViewModel(ConservationAssociation conservationAssociation) :
            base(conservationAssociation)
        {
            // Filling nulls first means none of the three child view models built below wraps a
            // null model.
            if (this.Model.AllocationDetail == null)
                this.Model.AllocationDetail = new AllocationDetail();
            if (this.Model.Customer == null)
                this.Model.Customer = new Customer();
            if (this.Model.ServiceLocation == null)
                this.Model.ServiceLocation = new NORDABEX.UMS.Shared.Models.ServiceLocation();
            _AllocationDetail = new AllocationDetailViewModel(this.Model.AllocationDetail);
            _Customer = new CustomerViewModel(this.Model.Customer);
            _ServiceLocation = new ServiceLocationViewModel(this.Model.ServiceLocation);
        }

        #endregion Constructor
    }
}
