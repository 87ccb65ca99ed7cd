using System;
using System.Linq;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    /// <summary>
    /// Represents a Payment of a Multi Customer Payment.
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class BatchPayment : ModelBase
    {
        #region Serializable Properties

        /// <summary>
        /// Master Payment ID
        /// </summary>
        [DataMember]
        public long PayMasterID
        {
            // Uses the long base id, so PayMasterID and LongModelID are the same value.
            get { return base.LongModelID; }
            set { base.LongModelID = value; }
        }

        /// <summary>
        /// Collection of Customers.
        /// </summary>
        [DataMember]
        public ModelCollection<Customer> Customers { get; set; }

        /// <summary>
        /// Collection of Locations
        /// </summary>
        [DataMember]
        public ModelCollection<Location> Locations { get; set; }

        /// <summary>
        /// Collection of PayMethodDetails
        /// </summary>
        [DataMember]
        public ModelCollection<PayMethodDetail> PayMethodDetails { get; set; }

        /// <summary>
        ///  Total Amount Paid from the Detail.
        /// </summary>
        [DataMember]
        public decimal PaymentAmount { get; set; }

        /// <summary>
        /// Is this payment posted against the account
        /// </summary>
        [DataMember]
        public bool IsPosted { get; set; }

        #endregion
    }
}
