/*
 * Serializable model of a payment gateway vendor: its name, client and server module type names,
 * and flags for which payment kinds it handles and which credentials it requires. The ID is kept
 * in the base ModelID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class GatewayVendor : ModelBase
    {
        #region Private members
        private string strVendorName;
        private string strClientModule;
        private string strServerModule;
        #endregion

        [DataMember]
        public virtual int VendorID {
            // VendorExtensions.ToGatewayVendor fills this from the Vendor enum value and sets
            // VendorName, leaving the module names null and every flag false.
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string VendorName {
            get { return strVendorName; }
            set { strVendorName = value; }
        }

        [DataMember]
        public virtual string ClientModuleType {
            get { return strClientModule; }
            set { strClientModule = value; }
        }

        [DataMember]
        public virtual string ServerModuleType {
            get { return strServerModule; }
            set { strServerModule = value; }
        }

        [DataMember]
        public bool IsCreditCardGateway { get; set; }
        [DataMember]
        public bool IseCheckGateway { get; set; }
        [DataMember]
        public bool IsPasswordRequired { get; set; }
        [DataMember]
        public bool IsUserNameRequired { get; set; }
        [DataMember]
        public bool IsAccountIDRequired { get; set; }
    }
}
