/*
 * Links a CustomerID to a CorePayMethodID and carries an IsSelected flag. Its
 * CustomerDisallowedPayMethodID is stored in the inherited ModelID, so both names hold one value.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class DisallowedPaymentMethod : ModelBase
    {
        [DataMember]
        public virtual int CustomerDisallowedPayMethodID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }
        [DataMember]
        public virtual int CustomerID { get; set; }

        [DataMember]
        public virtual int CorePayMethodID { get; set; }

        [DataMember]
        public bool IsSelected { get; set; }
    }
}
