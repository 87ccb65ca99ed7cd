using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Shared.Models.Search
{
    /// <summary>
    /// Shared flag object; setting Cancel asks a running search to stop.
    /// </summary>
    [Serializable, DataContract]
    public class SearchProcessStatus : ModelBase
    {
        /// <summary>
        /// Public property to signal search to cancel
        /// </summary>
        [DataMember]
        public Boolean Cancel { get; set; }

        [DataMember]
        public Boolean HasSearchColumns { get; set; }

    }
}
