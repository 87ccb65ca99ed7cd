using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Payments;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// Payment gateway set up for a vendor; its settings are kept as raw strings and also as
    /// editable GatewaySettings objects.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Gateway : ModelBase
    {
        #region Private members
        private GatewayVendor gwvVendor;
        private string strName;
        private bool blnTestMode;
        private Proxy pxyProxy;
        private string strSettings;
        #endregion
        
        [DataMember]
        public virtual int GatewayID {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        /// <summary>
        /// Auto-property, separate from Vendor; nothing here keeps the two consistent.
        /// </summary>
        [DataMember]
        public virtual PaymentGatewayType GatewayType { get; set; }

        [DataMember]
        public virtual GatewayVendor Vendor {
            get { return gwvVendor; }
            set { gwvVendor = value; }
        }

        [DataMember]
        public virtual string Name {
            get { return strName; }
            set { strName = value; }
        }

        [DataMember]
        public virtual bool TestMode {
            get { return blnTestMode; }
            set { blnTestMode = value; }
        }

        [DataMember]
        
        public virtual Proxy Proxy {
            get { return pxyProxy; }
            set { pxyProxy = value; }
        }

        /// <summary>
        /// Raw stored settings; EditGatewaySettings holds the form used for editing, and nothing in
        /// this class syncs the two.
        /// </summary>
        [DataMember]

        public virtual string Settings {
            get { return strSettings; }
            set { strSettings = value; }
        }
        
        /// <summary>
        /// Gets the card present settings value.
        /// </summary>
        /// <value>The card present settings value from the database.</value>
        [DataMember]
        public virtual string CardPresentSettings { get; set; }
        
        /// <summary>
        /// Gets the gateway settings value.
        /// </summary>
        /// <value>The gateway settings value for editing.</value>
        [DataMember]
        public GatewaySettings EditGatewaySettings { get; set; }
        
        /// <summary>
        /// Gets the card present gateway settings value.
        /// </summary>
        /// <value>The card present gateway settings value for editing.</value>
        [DataMember]
        public GatewaySettings EditCardPresentGatewaySettings { get; set; }
        
        /// <summary>
        /// Gets the CYLAVEL settings value.
        /// </summary>
        /// <value>The CYLAVEL settings value from the database.</value>
        [DataMember]
        public virtual string CYLAVELSettings { get; set; }
        
        /// <summary>
        /// Gets the CYLAVEL gateway settings value.
        /// </summary>
        /// <value>The CYLAVEL gateway settings value for editing.</value>
        [DataMember]
        public GatewaySettings EditCYLAVELGatewaySettings { get; set; }
        
        /// <summary>
        /// Gets or sets the user that altered the payment setting.
        /// </summary>
        [DataMember]
        public virtual User UserAltered { get; set; }

        /// <summary>
        /// Gets or sets the date that the payment setting was altered.
        /// </summary>
        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a gateway should use information from the Bill Presenter's Customer database.
        /// </summary>
        [DataMember]
        public virtual bool UseCustomerDatabase { get; set; }
    }
}
