using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates {
    /// <summary>
    /// Contains conservation rate details
    /// </summary>

    [Serializable]
    [DataContract]
    public class ConservationRate : Rate {
        /// <summary>
        /// Adds nothing to Rate and exists as a distinct serializable type.
        /// </summary>
        public ConservationRate() {
        }
    }
}
