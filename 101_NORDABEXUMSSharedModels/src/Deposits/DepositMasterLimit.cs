using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Contains the criteria for processing a deposit master transaction
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositMasterLimit : ModelBase
    {
        /// <summary>
        /// Gets or sets the deposit master identifier.
        /// </summary>
        /// <value>
        /// The deposit master identifier.
        /// </value>
        [DataMember]
        public virtual int DepositMasterID
        {
            // The deposit master identifier is stored in the shared ModelID, so reading or writing
            // either one changes the other.
            get { return ModelID; }
            set
            {
                ModelID = value;
            }
        }

        /// <summary>
        /// Gets or sets the Customer identifier.
        /// </summary>
        /// <value>
        /// The Customer identifier.
        /// </value>
        [DataMember]
        public virtual int? CustomerID { get; set; }

        /// <summary>
        /// Gets or sets the Location identifier.
        /// </summary>
        /// <value>
        /// The Location identifier.
        /// </value>
        [DataMember]
        public virtual int? LocationID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is interest.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is interest; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public virtual bool IsInterest { get; set; }

        /// <summary>
        /// Gets or sets the trandate.
        /// </summary>
        /// <value>
        /// The trandate.
        /// </value>
        [DataMember]
        public virtual DateTime TranDate { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        [DataMember]
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// Gets or sets the current user.
        /// </summary>
        /// <value>
        /// The current user.
        /// </value>
        [DataMember]
        public virtual User CurrentUser { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is auto post.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is  auto post; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public virtual bool IsAutoPost { get; set; }

        /// <summary>
        /// Gets or sets the Comment.
        /// </summary>
        /// <value>
        /// The Comment.
        /// </value>
        [DataMember]
        public virtual string Comment { get; set; }

        /// <summary>
        /// When true, the request marks the transaction as manually overridden. The flag is carried
        /// with the other criteria for the processing side to read.
        /// </summary>
        [DataMember]
        public virtual bool IsManualOverride { get; set; }

        /// <summary>
        /// Marks the criteria as a refund rather than an interest transaction. It travels alongside
        /// IsInterest, and nothing on this type keeps the two flags apart.
        /// </summary>
        [DataMember]
        public virtual bool IsRefund { get; set; }
    }
}
