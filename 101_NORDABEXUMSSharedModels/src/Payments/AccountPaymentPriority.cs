using System.Diagnostics;
using NORDABEX.UMS.Shared.Models.Common;

using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    /// <summary>
    ///  Represents the priority items in which to apply a payment
    /// </summary>
    [DebuggerDisplay("{CustomerID} - {LocationID } / {PaymentOrder} / {PayOffOrder} / {Amount}")]
    [System.Serializable]
    [DataContract]
    public class AccountPaymentPriority : ModelBase
    {
        /// <summary>
        ///  payment type order priority
        /// </summary>
        [DataMember]
        public long PaymentOrder { get; set; }
        /// <summary>
        ///  Payoff type priority order
        /// </summary>
        [DataMember]
        public long PayOffOrder { get; set; }

        /// <summary>
        ///  The Group the Bill is a part of
        /// </summary>
        [DataMember]
        public int BillGroupID { get; set; }
        /// <summary>
        /// The Customer's account with the CustomerID, LocationID and CompanyID
        /// </summary>
        [DataMember]
        public Account Account { get; set; }
        /// <summary>
        /// The service this priority item covers, alongside Account.
        /// </summary>
        [DataMember]
        public Service Service { get; set; }
        [DataMember]
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// Amount, Balance, CurrentDue and AppliedAmount are set independently; nothing here
        /// enforces that AppliedAmount stays within Balance.
        /// </summary>
        [DataMember]
        public decimal Amount { get; set; }
        /// <summary>
        /// The balance due on the items covered by Account/Service.  NOTE: The bill total due
        /// </summary>
        [DataMember]
        public decimal Balance { get; set; }
        /// <summary>
        /// The amount due in the available period(s) on the items covered by Account/Service.
        /// </summary>
        [DataMember]
        public decimal CurrentDue { get; set; }
        /// <summary>
        ///  The amoutn of the payment applied to this item
        /// </summary>
        [DataMember]
        public decimal AppliedAmount { get; set; }

        #region Non-Serializable Properties

        /// <summary>
        ///  The customer of the account
        /// </summary>
        public int CustomerID { get { if (Account == null) return 0; return Account.CustomerID; } }
        /// <summary>
        ///  The location where the account is assigned
        /// </summary>
        public int LocationID { get { if (Account == null) return 0; return Account.LocationID; } }

        #endregion
    }
}
