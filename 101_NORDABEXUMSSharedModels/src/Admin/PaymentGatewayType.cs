using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    /// <summary>
    /// Carries a gateway type identifier and its description. It has no link to ModelBase.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PaymentGatewayType
    {
        /// <summary>
        /// Gets or sets the type of the gateway.
        /// </summary>
        /// <value>
        /// The type of the gateway.
        /// </value>
        [DataMember]
        public Int32 GatewayTypeID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the gateway.
        /// </summary>
        /// <value>
        /// The type of the gateway.
        /// </value>
        [DataMember]
        public string GatewayTypeDescription { get; set; }

    }
}
