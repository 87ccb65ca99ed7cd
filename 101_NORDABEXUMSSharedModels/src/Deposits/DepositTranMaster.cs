using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Represents Deposit Tran Master entity in the model
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositTranMaster : ModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DepositTranMaster"/> class.
        /// </summary>
        public DepositTranMaster()
            : base()
        { }

        /// <summary>
        /// Gets or sets the deposit tran master identifier.
        /// </summary>
        /// <value>
        /// The deposit tran master identifier.
        /// </value>
        [DataMember]
        public virtual Int64 DepositTranMasterID
        {
            get
            {
                // Transaction masters use the 64-bit LongModelID rather than ModelID, so their
                // identifiers can go beyond the Int32 range.
                return LongModelID;
            }
            set
            {
                LongModelID = value;
            }
        }

        /// <summary>
        /// Gets or sets the deposit tran date.
        /// </summary>
        /// <value>
        /// The deposit tran date.
        /// </value>
        [DataMember]
        public virtual DateTime TranDate { get; set; }

        /// <summary>
        /// Gets or sets the session identifier.
        /// </summary>
        /// <value>
        /// The session identifier.
        /// </value>
        [DataMember]
        public virtual Int64 SessionID { get; set; }

        /// <summary>
        /// Gets or sets the user created.
        /// </summary>
        /// <value>
        /// The user created.
        /// </value>
        [DataMember]
        public virtual Int32 UserCreated { get; set; }
    }
}
