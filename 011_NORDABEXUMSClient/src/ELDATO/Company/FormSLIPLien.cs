/*
 * Holds one record of strings: its own ID, SLIPCost2 and SLIPPercent2, a CCMID, minimum and
 * maximum day counts, two write-off flags, and alteration date, user and form mode. Both write-off
 * setters replace null or whitespace input with "false", and no other setter alters its value.
 * Refresh resets all eleven fields, giving the cost and percent "0.0", the counts and IDs "0" and
 * the flags "false".
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormSLIPLien
    {
        #region Global Class Variables ---

        private string strSLIPID;
        /// <summary>
        /// SLIPCost2 and SLIPPercent2 are text reset to "0.0". The setters do not parse them, so
        /// "abc" is stored as readily as "12.50".
        /// </summary>
        private string strSLIPCost2;
        private string strSLIPPercent2;
        private string strCCMID;
        /// <summary>
        /// MaxDays and MinDays reset to "0" and are not compared with each other here.
        /// </summary>
        private string strMaxDays;
        private string strMinDays;
        private string strPostageWriteOff;
        private string strFeeWriteOff;
        private string strDateAltered;
        private string strUserAltered;

        private string strFormMode;
        #endregion

        #region Properties ---

        public string SLIPID
        {
            get
            {
                return strSLIPID;
            }
            set
            {
                strSLIPID = value;
            }
        }

        public string SLIPCost2
        {
            get
            {
                return strSLIPCost2;
            }
            set
            {
                strSLIPCost2 = value;
            }
        }

        public string SLIPPercent2
        {
            get
            {
                return strSLIPPercent2;
            }
            set
            {
                strSLIPPercent2 = value;
            }
        }

        public string CCMID
        {
            get
            {
                return strCCMID;
            }
            set
            {
                strCCMID = value;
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

        public string PostageWriteOff
        {
            get
            {
                return strPostageWriteOff;
            }
            set
            {
                // Blank input, whether null, "" or "  ", becomes "false"; other text such as
                // "true" is stored exactly as given.
                if (value == null || value.Trim().Length == 0)
                {
                    strPostageWriteOff = "false";
                }
                else
                {
                    strPostageWriteOff = value;
                }
            }
        }

        public string FeeWriteOff
        {
            get
            {
                return strFeeWriteOff;
            }
            set
            {
                // Same rule as PostageWriteOff: null or whitespace-only input becomes "false", and
                // anything else is kept untrimmed.
                if (value == null || value.Trim().Length == 0)
                {
                    strFeeWriteOff = "false";
                }
                else
                {
                    strFeeWriteOff = value;
                }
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
            strSLIPID = "0";
            // Decimal-looking values use "0.0", while whole-number ones use "0".
            strSLIPCost2 = "0.0";
            strSLIPPercent2 = "0.0";
            strCCMID = "0";
            strMaxDays = "0";
            strMinDays = "0";
            // Both flags are set straight to "false", matching what the setters give for blank
            // input.
            strPostageWriteOff = "false";
            strFeeWriteOff = "false";
            // DateTime.MinValue as short-date text, for example "1/1/0001" under en-US.
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";

            strFormMode = "0";
        }
    }
}
