using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    /// <summary>
    /// Model for UB ECheck
    /// </summary>
    [System.Serializable()]
    [DataContract]
    public class UbEcheck 
    {
        /// <summary>
        /// Bank Name
        /// </summary>
        [DataMember]
        public string BankName { get; set; }
        /// <summary>
        /// Bank routing number
        /// </summary>
        [DataMember]
        public string RoutingNo { get; set; }
        /// <summary>
        /// Bank Account No
        /// </summary>
        [DataMember]
        public string AccountNo { get; set; }
        /// <summary>
        /// Check number
        /// </summary>
        [DataMember]
        public string CheckNo { get; set; }
        /// <summary>
        ///  The name of the person for the account
        /// </summary>
        [DataMember]
        public string NameOnAccount { get; set; }
        /// <summary>
        /// Bank Address
        /// </summary>
        [DataMember]
        public string AddressLine1 { get; set; }
        /// <summary>
        /// Bank Address
        /// </summary>
        [DataMember]
        public string AddressLine2 { get; set; }
        /// <summary>
        /// Bank Address
        /// </summary>
        [DataMember]
        public string AddressLine3 { get; set; }
        /// <summary>
        /// Type of Checking account
        /// </summary>
        [DataMember]
        public string AccountType { get; set; }
    }
}
