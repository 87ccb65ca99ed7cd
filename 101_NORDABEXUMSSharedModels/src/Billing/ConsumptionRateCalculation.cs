using System;
using System.Linq;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models.Billing
{
    [Serializable]
    [DataContract]
    public partial class ConsumptionRateCalculation : ModelBase
    {
        /// <summary>
        /// Inputs and intermediate collections for one consumption billing calculation; the nested
        /// rate, utility and usage members are filled separately and may be null until then.
        /// </summary>
        [DataMember]
        public virtual int UtilityID { get; set; }

        [DataMember]
        public virtual int RateID { get; set; }

        /// <summary>
        /// Initialize the object with a TranMaster ID in order to fill ItemsZendeRiaing collection
        /// </summary>
        [DataMember]
        public virtual Nullable<long> TranMasterID { get; set; }

        /// <summary>
        /// The flag to indicate the consumption retrieved is all actual going back from the historical dial read.
        /// The default is false which will get everything from the previous actual to the historical.
        /// </summary>
        [DataMember]
        public virtual Nullable<bool> ActualOnly { get; set; }

        /// <summary>
        /// Rate settings for RateID; expected to agree with the RateID on this object.
        /// </summary>
        [DataMember]
        public virtual RateInfoZendeRiaing RateInfoZendeRiaing { get; set; }

        [DataMember]
        public virtual UtilityInfoZendeRiaing UtilityInfoZendeRiaing { get; set; }

        [DataMember]
        public virtual ModelCollection<RateDetailZendeRiaing> RateDetailZendeRiaing { get; set; }

        [DataMember]
        public virtual ModelCollection<UnbilledUsageZendeRiaing> UnbilledUsageZendeRiaing { get; set; }

        [DataMember]
        public virtual ModelCollection<ItemsZendeRiaing> ItemsZendeRiaing { get; set; }
    }
}
