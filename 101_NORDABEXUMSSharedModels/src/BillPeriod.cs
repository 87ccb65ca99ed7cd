/*
 * Describes a billing period by a text description and three day counts, serialized as a data
 * contract, with its ID kept in the inherited ModelID.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    [Serializable()]
    [DataContract()]
    public class BillPeriod : ModelBase
    {
        #region Fields...

        /// <summary>
        /// Each public property reads and writes one of these private fields directly.
        /// </summary>
        private string strBillPeriod;
        private short shtMinDays;
        private short shtMaxDays;
        private short shtMedianDays;

        #endregion Fields...

        #region Properties...

        [DataMember()]
        public virtual int BillPeriodID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember()]
        public virtual string BillPeriodDesc
        {
            get { return this.strBillPeriod; }
            set { this.strBillPeriod = value; }
        }

        /// <summary>
        /// The day counts are shorts, so any value from -32768 to 32767 is stored; no setter
        /// compares MinDays, MedianDays and MaxDays or checks their sign.
        /// </summary>
        [DataMember()]
        public virtual short MinDays
        {
            get { return this.shtMinDays; }
            set { this.shtMinDays = value; }
        }

        [DataMember()]
        public virtual short MaxDays
        {
            get { return this.shtMaxDays; }
            set { this.shtMaxDays = value; }
        }

        [DataMember()]
        public virtual short MedianDays
        {
            get { return this.shtMedianDays; }
            set { this.shtMedianDays = value; }
        }

        #endregion Properties...
    }
}
