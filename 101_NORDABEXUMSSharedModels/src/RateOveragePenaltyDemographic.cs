/*
 * Links a rate, through RateID mapped onto the inherited ModelID, to a DemographicItem, with a
 * flag for overriding the amount that new instances start as true.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class RateOveragePenaltyDemographic : ModelBase
    {
        public RateOveragePenaltyDemographic()
        {
            CanOverrideAmount = true;
        }

        private DemographicItem _demographicItem;

        [DataMember]
        public virtual int RateID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual DemographicItem DemographicItem
        {
            get { return _demographicItem;}
            set { _demographicItem = value; }
        }
        
        /// <summary>
        /// The ID is read from the item and is 0 when no item is set; the setter creates an empty
        /// DemographicItem first, so setting only the ID yields an item carrying just that ID.
        /// </summary>
        [DataMember]
        public virtual int DemographicItemID
        {
            get { return _demographicItem == null ? 0 : _demographicItem.DemographicItemID; }
            set
            {
                if (_demographicItem == null)
                    _demographicItem = new DemographicItem();
                _demographicItem.DemographicItemID = value;
            }
        }

        [DataMember]
        public virtual bool CanOverrideAmount { get; set; }

        [DataMember]
        public virtual int UserAltered { get; set; }
    }
    
}
