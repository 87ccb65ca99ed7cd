/*
 * Describes one adjustment against a customer and location, with rate code, amount, consumption
 * adjustment, reason and comment; AdjustmentItemError pairs an item with a message.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class AdjustmentItem : ModelBase
    {
        [DataMember]
        public int AdjustmentItemID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// Customer and Location are plain auto-properties, not created lazily as on Account, so
        /// they are null until assigned.
        /// </summary>
        [DataMember]
        public Customer Customer { get; set; }

        [DataMember]
        public Location Location { get; set; }

        [DataMember]
        public string RateCode { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// Kept as a string, so this model enforces no date format or validity.
        /// </summary>
        [DataMember]
        public string TransactionDate { get; set; }

        [DataMember]
        public string AdjReasonCode { get; set; }

        [DataMember]
        public int AdjReasonID { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public decimal ConsumptionAdj
        {
            get;
            set;
        }
    }
}
