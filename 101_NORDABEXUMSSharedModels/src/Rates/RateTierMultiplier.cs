/*
 * Stores how a tier multiplier is derived: its type, the service whose usage feeds it and a
 * percentage. Both reference properties build a default object on first read, and their ID
 * properties read and write through them, so setting an ID never needs the object assigned first.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class RateTierMultiplier : ModelBase
    {
        [DataMember]
        public virtual int RateID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        private TierMultiplierBasedOn _tierMultiplierType;

        [DataMember]
        public virtual TierMultiplierBasedOn TierMultiplierType
        {
            get
            {
                // Also rebuilds after null is assigned or when deserialization left the field
                // empty; the new object starts at TierMultiplierType.None.
                if (ReferenceEquals(_tierMultiplierType, null))
                    _tierMultiplierType = new TierMultiplierBasedOn();
                return _tierMultiplierType;
            }
            set { _tierMultiplierType = value; }
        }

        [DataMember]
        public virtual int TierMultiplierTypeID
        {
            get { return TierMultiplierType.TierMultiplierTypeID; }
            // Writes into the current object, so an instance shared with other rows changes for
            // all of them.
            set { TierMultiplierType.TierMultiplierTypeID = value; }
        }

        private Service _usageFromService;

        [DataMember]
        public virtual Service UsageFromService
        {
            get
            {
                if (_usageFromService == null)
                    _usageFromService = new Service();
                return _usageFromService;
            }
            set { _usageFromService = value; }
        }

        [DataMember]
        public virtual int UsageFromServiceID
        {
            get { return UsageFromService.ServiceID; }
            set { UsageFromService.ServiceID = value; }
        }

        [DataMember]
        public virtual decimal Percentage { get; set; }
    }
}
