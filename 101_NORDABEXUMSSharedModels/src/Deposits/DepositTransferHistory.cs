using System;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Deposit Transfer History
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class DepositTransferHistory : NORDABEX.UMS.Shared.Models.ModelBase
    {
        #region Constructors

        /// <summary>
        /// Calls base() explicitly, so ModelBase's constructor runs before any property is set.
        /// </summary>
        public DepositTransferHistory() : base()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// The DepositMasterID of this Deposit
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual long DepositMasterID { get; set; }

        /// <summary>
        /// The Transfer Date of this Deposit
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public virtual DateTime TransferDate { get; set; }

        #endregion
    }
}
