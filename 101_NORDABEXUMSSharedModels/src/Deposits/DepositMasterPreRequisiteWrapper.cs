using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Contains the data to populate the search criteria for deposit master
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositMasterPreRequisiteWrapper
    {
        /// <summary>
        /// Gets or sets the deposit categories.
        /// </summary>
        /// <value>
        /// The deposit categories.
        /// </value>
        [DataMember]
        public ModelCollection<DepositCategory> DepositCategories { get; set; }

        /// <summary>
        /// Gets or sets the deposit codes.
        /// </summary>
        /// <value>
        /// The deposit codes.
        /// </value>
        [DataMember]
        public ModelCollection<DepositCode> DepositCodes { get; set; }

        /// <summary>
        /// Gets or sets the arrangement frequencies.
        /// </summary>
        /// <value>
        /// The arrangement frequencies.
        /// </value>
        [DataMember]
        public ModelCollection<ArrangementFrequency> ArrangementFrequencies { get; set; }
    }
}
