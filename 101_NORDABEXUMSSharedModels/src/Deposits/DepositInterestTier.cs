using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Represents Deposit Interest Tier entity in the model
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositInterestTier : ModelBase
    {
        /// <summary>
        /// Gets or sets the interest identifier.
        /// </summary>
        /// <value>
        /// The interest identifier.
        /// </value>
        [DataMember]
        public virtual Int32 DepositInterestTierID
        {
            get
            {
                // The tier identifier is the shared ModelID. DepositID below is a plain field and
                // is not linked to any DepositCode object.
                return ModelID;
            }
            set
            {
                ModelID = value;
            }
        }

        /// <summary>
        /// Gets or sets the deposit identifier.
        /// </summary>
        /// <value>
        /// The deposit identifier.
        /// </value>
        [DataMember]
        public virtual Int32 DepositID
        {
            // This is a stored value only. Nothing here keeps it in step with the DepositCode that
            // owns the tier.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the deposit interest percent.
        /// </summary>
        /// <value>
        /// The deposit interest percent.
        /// </value>
        [DataMember]
        public virtual Decimal InterestPercent { get; set; }

        /// <summary>
        /// Gets or sets the effective date.
        /// </summary>
        /// <value>
        /// The effective date.
        /// </value>
        [DataMember]
        public virtual DateTime EffectiveDate { get; set; }
    }
}
