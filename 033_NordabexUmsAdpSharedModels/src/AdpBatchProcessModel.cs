/*
 * Describes one batch run: which process type to perform, whether service and mailing addresses
 * are to be geocoded, and the date range it covers.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace Nordabex.Ums.Adp.Shared.Models
{
    [Serializable]
    [DataContract]
    public class AdpBatchProcessModel : ModelBase
    {
        /// <summary>
        /// Both dates start at today with a midnight time, so a new model covers a single day until
        /// the caller widens the range; nothing checks that FromDate is not after ToDate.
        /// </summary>
        public AdpBatchProcessModel()
        {
            FromDate = DateTime.Today;
            ToDate = DateTime.Today;
        }

        [DataMember]
        public virtual AdpBatchProcessType ProcessType
        {
            get;
            set;
        }

        [DataMember]
        public virtual bool GeoCodeServiceAddresses
        {
            get;
            set;
        }

        [DataMember]
        public virtual bool GeoCodeMailingAddresses
        {
            get;
            set;
        }

        [DataMember]
        public virtual DateTime FromDate
        {
            get;
            set;
        }

        [DataMember]
        public virtual DateTime ToDate
        {
            get;
            set;
        }
    }
}
