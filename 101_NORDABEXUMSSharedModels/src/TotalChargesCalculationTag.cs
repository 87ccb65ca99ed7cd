/*
 * A total-charges calculation tag with an ID that wraps the inherited ModelID, plus a text and a
 * display text. All three properties are virtual, so a derived class can override them.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class TotalChargesCalculationTag : ModelBase
    {
        /// <summary>
        /// Plain backing fields for the two text properties; both start null.
        /// </summary>
        private String strTotalChargesCalculationTagText;
        private String strTotalChargesCalculationTagDisplayText;

        [DataMember]
        public virtual Int32 TotalChargesCalculationTagID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public virtual String TotalChargesCalculationTagText
        {
            get { return strTotalChargesCalculationTagText; }
            set { strTotalChargesCalculationTagText = value; }
        }

        [DataMember]
        public virtual String TotalChargesCalculationTagDisplayText
        {
            get { return strTotalChargesCalculationTagDisplayText; }
            set { strTotalChargesCalculationTagDisplayText = value; }
        }
    }
}
