using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{

    /// <summary>
    /// Corresponds to the RegisterReset class in the BLL. 
    /// </summary>
    [Serializable]
    [DataContract]
    public class RegisterReset : SimpleRead
    {
        /// <summary>
        /// ReadingAfterReset adds the post-reset value to the inherited Reading.
        /// </summary>
        [DataMember]
        public decimal ReadingAfterReset { get; set; }
    }
}
