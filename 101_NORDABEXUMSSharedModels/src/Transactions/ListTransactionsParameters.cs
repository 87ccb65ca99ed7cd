using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
    /// <summary>
    /// Parameters to use when listing unposted transactions
    /// </summary>
    [Serializable]
    [DataContract]
    public class ListTransactionsParameters:ModelBase
    {
        /// <summary>
        /// By default the list shows unposted transactions and uses the Reversal filter; callers
        /// override these as needed.
        /// </summary>
        public ListTransactionsParameters()
            : base()
        {
            TranStatus = TransactionStatus.Unposted;
            ReversalFilter = ReversalTypes.Reversal;
        }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public int FilterTypeID { get; set; }

        [DataMember]
        public String FilterText { get; set; }

        /// <summary>
        /// Transaction type IDs to include; how null or empty is treated is left to the query.
        /// </summary>
        [DataMember]
        public int[] TranTypes { get; set; }

        [DataMember]
        public TransactionStatus TranStatus { get; set; }

/// <summary>
/// Used to determine which reversals should be listed.
/// Possible value of this property include All, None, and Reversals
/// </summary>
        [DataMember]
        public ReversalTypes ReversalFilter { get; set; }
    }
}
