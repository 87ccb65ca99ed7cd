/*
 * Serializable per-company settings for gateway reconciliation: an active flag, an email list, a
 * batch date and a vendor ID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    [System.Serializable]
    [DataContract]
    public class GatewayReconciliationSettings : ModelBase
    {
        #region Fields

        /// <summary>
        /// Backed by the inherited ModelID; setting one changes the other.
        /// </summary>
        [DataMember]
        public int GatewayReconciliationSettingsID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public string EmailList { get; set; }

        [DataMember]
        public DateTime BatchDate { get; set; }


       

        [DataMember]
        public int VendorID { get; set; }


        #endregion Fields
    }
}
