/*
 * Links a community to one Variance, with a flag saying whether it is associated. The community's
 * ID is the inherited ModelID, exposed as CommunityID. Community holds a collection of these.
 */
using System;

using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Companies;

namespace NORDABEX.UMS.Shared.Models.Communities
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class CommunityVariance : ModelBase
    {
        [System.Runtime.Serialization.DataMember]
        public int CommunityID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual bool IsAssociated { get; set; }

        [System.Runtime.Serialization.DataMember]
        public virtual Variance Variance { get; set; }
    }
}
