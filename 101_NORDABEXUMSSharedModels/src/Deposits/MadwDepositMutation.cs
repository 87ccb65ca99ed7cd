using NORDABEX.UMS.Shared.Models.Common;
using System;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Madw Deposit Mutation related to Customer location
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MadwDepositMutation: ModelBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the repository customer identifier
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int? CustomerId { get; set; }

        /// <summary>
        /// Gets or sets the repository customer account number
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Gets or sets the repository customer location identifier
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int? LocationId { get; set; }

        /// <summary>
        /// Gets or sets the repository customer location number
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string LocationNumber { get; set; }

        /// <summary>
        /// Gets or sets the customer information.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Info { get; set; }

        /// <summary>
        /// Gets or sets the deposit master identifier
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int? DepositMasterId { get; set; }

        /// <summary>
        /// Gets or sets the actual account deposit amount (if exists)
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal? InitialDepositAmount { get; set; }

        /// <summary>
        /// Gets or sets the repository customer holding and owed amount
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal HoldingAndOwed { get; set; }

        /// <summary>
        /// Gets or sets the intended amount for the deposit mutation
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// Gets or sets the maximum acceptable deposit amount holding
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal? MaxDepositHoldingForCustomer { get; set; }

        /// <summary>
        /// Gets or sets the status if required maximum amount is reached or not
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool MaxReached { get; set; }        

        /// <summary>
        /// Gets or sets a value indicating whether this is a create or delete action.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Action { get; set; }
        #endregion
    }
}
