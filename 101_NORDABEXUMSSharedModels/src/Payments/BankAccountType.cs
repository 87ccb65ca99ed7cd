/*
 * Serializable lookup model pairing a bank account type ID with a text description.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    /// <summary>
    /// Represents the Bank Account Type in the system
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class BankAccountType : ModelBase
    {
        /// <summary>
        /// Stored in the inherited ModelID, so setting either one changes both.
        /// </summary>
        [DataMember]
        public int BankAccountTypeID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }
        [DataMember]
        public string Description { get; set; }


    }
}
