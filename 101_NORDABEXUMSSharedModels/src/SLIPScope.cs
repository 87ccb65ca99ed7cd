/*
 * A described lookup entry whose SLIPScopeID reads and writes the inherited ModelID; everything
 * else comes from its base class.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class SLIPScope : DescriptionBase
    {
        [DataMember]
        public Int32 SLIPScopeID 
        {
            get { return this.ModelID; } 
            set { this.ModelID = value; }
        }
    }
}
