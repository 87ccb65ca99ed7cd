/*
 * Marks which Installation is the primary one for a ServiceLocation; its ID is held in the
 * inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public class ServiceLocationPrimaryInstallation : ModelBase
    {
        [DataMember]
        public virtual int ServiceLocationPrimaryInstallationID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
        [DataMember]
        public virtual ServiceLocation ServiceLocation { get; set; }
        [DataMember]
        public virtual Installation Installation { get; set; }
    }
}
