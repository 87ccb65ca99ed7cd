using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using System.Collections.ObjectModel;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    /// <summary>
    /// Wraps a batch payment and shows its customers, locations and pay methods, each both as a
    /// list and as a comma-joined summary.
    /// </summary>
    public class BatchPaymentViewModel
        : ViewModelBase<BatchPayment>
    {
        #region private members

        /// <summary>   Collection of customers. </summary>
        private readonly ObservableCollection<CustomerViewModel> _Customers;

        /// <summary>   Collection of locations. </summary>
        private readonly ObservableCollection<LocationViewModel> _Locations;

        /// <summary>   Collection of pay method details. </summary>
        private readonly ObservableCollection<PayMethodDetailViewModel> _PayMethodDetails;

        #endregion

        #region properties

        /// <summary>   Gets the pay master identifier (a.k.a, Batch ID). </summary>
        ///
        /// <value> The pay master identifier. </value>
        public long PayMasterID { get { return Model.PayMasterID; } }

        /// <summary>   Gets the payment amount. </summary>
        ///
        /// <value> The payment amount. </value>
        public decimal PaymentAmount { get { return Model.PaymentAmount; } }

        /// <summary>   Gets the is posted. </summary>
        ///
        /// <value> The is posted. </value>
        public bool IsPosted { get { return Model.IsPosted; } }

        /// <summary>   Gets the customers. </summary>
        public System.Collections.Generic.IList<CustomerViewModel> Customers { get { return _Customers; } }

        /// <summary>   Gets the account numbers. </summary>
        public string AccountNumbers { get { return string.Join(", ", Customers.Select(o => o.AccountNo).ToArray()); } }

        /// <summary>   Gets the customer names. </summary>
        public string CustomerNames { get { return string.Join(", ", Customers.Select(o => o.CustomerName).ToArray()); } }

        /// <summary>   Gets the locations. </summary>
        public System.Collections.Generic.IList<LocationViewModel> Locations { get { return _Locations; } }

        /// <summary>   Gets the location numbers. </summary>
        public string LocationNumbers { get { return string.Join(", ", Locations.Select(o => o.LocationNo).ToArray()); } }

        /// <summary>   Gets the location addresses. </summary>
        public string LocationAddresses { get { return string.Join(", ", Locations.Select(o => o.ShortAddress).ToArray()); } }

        /// <summary>   Gets the pay method details. </summary>
        public System.Collections.Generic.IList<PayMethodDetailViewModel> PayMethodDetails { get { return _PayMethodDetails; } }

        /// <summary>   Gets the pay methods. </summary>
        public string PayMethods { get { return string.Join(", ", PayMethodDetails.Where(o => o.PayMethod != null).Select(o => o.PayMethod.PayMethod)); } }

        #endregion

        #region ctors

        /// <summary>   Initializes a new instance of the <see cref="BatchPaymentViewModel"/> class. </summary>
        public BatchPaymentViewModel(BatchPayment batchPayment)
            : base(batchPayment)
        {
            // initialize list properties if null
            if (Model.Customers == null) { Model.Customers = new ModelCollection<Customer>(); }
            if (Model.Locations == null) { Model.Locations = new ModelCollection<Location>(); }
            if (Model.PayMethodDetails == null) { Model.PayMethodDetails = new ModelCollection<PayMethodDetail>(); }

            // wrap lists with observable collections
            _Customers = new ObservableCollection<CustomerViewModel>(Model.Customers.Select(o => { return new CustomerViewModel(o); }));
            _Locations = new ObservableCollection<LocationViewModel>(Model.Locations.Select(o => { return new LocationViewModel(o); }));
            _PayMethodDetails = new ObservableCollection<PayMethodDetailViewModel>(Model.PayMethodDetails.Select(o => { return new PayMethodDetailViewModel(o); }));
        }

        #endregion
    }
}
