using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    /// <summary>
    /// Links a gateway to a company and a property. Each reference is a plain property that can be
    /// null.
    /// </summary>
    [Serializable]
    [DataContract]
    public class GatewayAssociation
    {
        /// <summary>
        /// Gets or sets the gateway.
        /// </summary>
        /// <value>
        /// The gateway.
        /// </value>
        [DataMember]
        public Gateway Gateway
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        /// <value>
        /// The company.
        /// </value>
        [DataMember]
        public Company Company
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the property.
        /// </summary>
        /// <value>
        /// The property.
        /// </value>
        [DataMember]
        public Property Property
        {
            get;
            set;
        }
    }
}
