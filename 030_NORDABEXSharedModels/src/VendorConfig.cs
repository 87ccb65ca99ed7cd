using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract,Serializable]
    public class VendorConfig : ModelBase
    {
        /// <summary>
        /// Named CardPaymentID but backed by ModelID, so it is this config's own ID.
        /// </summary>
        [DataMember]
        public virtual int CardPaymentID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        /// <summary>
        /// Known gateway service vendors
        /// </summary>
        [DataMember]
        public virtual Vendor Vendor { get; set; }

        /// <summary>
        /// Gateway Login ID
        /// </summary>
        [DataMember]
        public virtual string LoginID { get; set; }

        /// <summary>
        ///User name(LoginID field in Web Manager)
        /// </summary>
        [DataMember]
        public virtual string PIN { get; set; }

        /// <summary>
        /// Gateway Application Form Type (AUTH_ONLY | CAPTURE)
        /// </summary>
        [DataMember]
        public virtual string Action { get; set; }

        /// <summary>
        /// Application Form ID
        /// </summary>
        [DataMember]
        public virtual int FormID { get; set; }

        /// <summary>
        /// Test Mode
        /// </summary>
        [DataMember]
        public virtual bool TestMode { get; set; }

        /// <summary>
        /// If true, the gateway will use the gateway endpoint to load customer data for successful transactions
        /// </summary>
        [DataMember]
        public virtual bool UseCustomerDatabase { get; set; }

        /// <summary>
        /// For gateways that support the concept of merchants, the ID of the merchant
        /// </summary>
        [DataMember]
        public virtual string MerchantID { get; set; }

        /// <summary>
        /// For gateways that support the concept of locations, the ID of the gateway location
        /// </summary>
        [DataMember]
        public virtual string GatewayLocationID { get; set; }
    }
}
