/*
 * Data-contract model for a CCM entry, with a description and base and surcharge values kept as
 * strings. CCMID maps onto ModelID, and the debugger shows the ID and description together.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    [DebuggerDisplay("{CCMID} - {Description}")]
    public class CCM: ModelBase
    {
        #region Properties

        [DataMember]
        public int CCMID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string BaseCCM { get; set; }

        [DataMember]
        public string SurchargeCCM { get; set; }

        #endregion Properties
    }
}
