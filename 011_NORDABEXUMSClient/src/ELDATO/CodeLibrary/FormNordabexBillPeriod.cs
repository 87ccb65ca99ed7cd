/*
 * Holds one bill period entry as strings: its ID, a name, and minimum, median and maximum day
 * counts, plus alteration date, user and form mode. Setters accept any text, so nothing here
 * parses the day counts or checks their order. Refresh resets all eight fields, setting the counts
 * to "0" and the name to empty text.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormNordabexBillPeriod
    {
        #region Global Variables ---

        private string strBillPeriodID;
        /// <summary>
        /// Day counts are text, so "30" and "030" differ under a string comparison even though both
        /// parse to 30.
        /// </summary>
        private string strMedianDays;
        private string strMaxDays;
        private string strMinDays;
        /// <summary>
        /// BillPeriod is the text label and BillPeriodID its key; both names also appear as
        /// properties of FormNordabexCycle.
        /// </summary>
        private string strBillPeriod;

        private string strDateAltered;
        private string strUserAltered;

        private string strFormMode;
        #endregion 

        #region Properties ---
        public string BillPeriodID
        {
            get
            {
                return strBillPeriodID;
            }
            set
            {
                strBillPeriodID = value;
            }
        }

        public string MedianDays
        {
            get
            {
                return strMedianDays;
            }
            set
            {
                strMedianDays = value;
            }
        }

        public string MaxDays
        {
            get
            {
                return strMaxDays;
            }
            set
            {
                strMaxDays = value;
            }
        }

        public string MinDays
        {
            get
            {
                return strMinDays;
            }
            set
            {
                strMinDays = value;
            }
        }

        public string BillPeriod
        {
            get
            {
                return strBillPeriod;
            }
            set
            {
                strBillPeriod = value;
            }
        }

        public string DateAltered
        {
            get
            {
                return strDateAltered;
            }
            set
            {
                strDateAltered = value;
            }
        }

        public string UserAltered
        {
            get
            {
                return strUserAltered;
            }
            set
            {
                strUserAltered = value;
            }
        }

        public string FormMode
        {
            get
            {
                return strFormMode;
            }
            set
            {
                strFormMode = value;
            }
        }

        #endregion
        /// <summary>
        /// refresh function
        /// </summary>
        public void Refresh()
        {
            strBillPeriodID = "0";
            // Numeric fields reset to "0" rather than empty text, so a reset entry still parses as
            // a number.
            strMedianDays = "0";
            strMaxDays = "0";
            strMinDays = "0";
            strBillPeriod = string.Empty;

            // The date resets to DateTime.MinValue as short-date text, for example "1/1/0001"
            // under en-US.
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";

            strFormMode = "0";
        }
    }
}
