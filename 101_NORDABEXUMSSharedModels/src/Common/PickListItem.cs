/*
 * One pick-list entry built on DescriptionBase. ItemID is an alias of the inherited ModelID, so
 * both names read and write one value.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class PickListItem : DescriptionBase
    {
        [DataMember]
        public virtual int ItemID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }  
    }
}
