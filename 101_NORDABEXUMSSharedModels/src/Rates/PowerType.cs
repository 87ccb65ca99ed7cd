/*
 * Serializable description model for a power type; PowerTypeId is another name for the inherited
 * ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class PowerType : DescriptionBase
    {
        [DataMember]
        public virtual int PowerTypeId
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

    }
}
