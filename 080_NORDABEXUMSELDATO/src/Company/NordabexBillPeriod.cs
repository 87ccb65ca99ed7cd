/*
 * Describes one billing period: its name, its median, minimum and maximum day counts, and the date
 * and user of the last change. Each property is a direct accessor to one private field. Refresh
 * returns every field to zero, empty text or DateTime.MinValue so the object can be reused.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Company
{
    [Serializable()]
    public class NordabexBillPeriod
    {
        #region private fields
        private int intBillPeriodID;
        /// <summary>
        /// The three day counts are short, so each holds -32768 to 32767, and the class keeps no
        /// ordering between them. Refresh sets all three to 0.
        /// </summary>
        private short sMedianDays;
        private short sMaxDays;
        private short sMinDays;
        private string strBillPeriod;
        private DateTime dtDateAltered;
        private int intUserAltered;
        private int intFormMode;
        #endregion

        #region Properties
        public int BillPeriodID
        {
            get { return intBillPeriodID; }
            set { intBillPeriodID = value; }
        }

        public short MedianDays
        {
            get { return sMedianDays; }
            set { sMedianDays = value; }
        }

        public short MaxDays
        {
            get { return sMaxDays; }
            set { sMaxDays = value; }
        }

        public short MinDays
        {
            get { return sMinDays; }
            set { sMinDays = value; }
        }

        public string BillPeriod
        {
            get { return strBillPeriod; }
            set { strBillPeriod = value; }
        }

        public DateTime DateAltered
        {
            get { return dtDateAltered; }
            set { dtDateAltered = value; }
        }

        public int UserAltered
        {
            get { return intUserAltered; }
            set { intUserAltered = value; }
        }

        public int FormMode
        {
            get { return intFormMode; }
            set { intFormMode = value; }
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Method to set all of the properties to an initial value
        /// </summary>
        public void Refresh()
        {
            intBillPeriodID     = 0;
            sMedianDays         = 0;
            sMaxDays            = 0;
            sMinDays            = 0;
            // BillPeriod resets to empty text, whereas a new instance holds null, so after Refresh
            // Length and other string members can be called on the name without a null check.
            strBillPeriod       = string.Empty;
            dtDateAltered    = new DateTime(1,1,1);
            intUserAltered      = 0;
            intFormMode         = 0;
        }
            #endregion
    }
}
