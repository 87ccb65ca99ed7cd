/*
 * Holds one billing cycle entry as strings: cycle ID, company ID, the bill period's ID and text,
 * the cycle's name and code, an active flag, and alteration date, user and form mode. The IsActive
 * setter is the only place with logic, turning blank input into "false". Refresh resets all ten
 * fields, leaving IDs, user and mode at "0", texts empty and IsActive at "false".
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormNordabexCycle
    {
        #region Global Variables ---

        private string strCycleID;
        /// <summary>
        /// CompanyID is text like the other IDs and resets to "0".
        /// </summary>
        private string strCompanyID;
        /// <summary>
        /// BillPeriodID and BillPeriod sit side by side without a link, so setting the ID leaves
        /// the text as it was. Both share their names with FormNordabexBillPeriod.
        /// </summary>
        private string strBillPeriodID;
        private string strBillPeriod;
        private string strCycle;
        private string strCycleCode;
        private string strIsActive;

        private string strDateAltered;
        private string strUserAltered;

        private string strFormMode;
        #endregion 

        #region Properties ---
        public string CycleID
        {
            get
            {
                return strCycleID;
            }
            set
            {
                strCycleID = value;
            }
        }

        public string CompanyID
        {
            get
            {
                return strCompanyID;
            }
            set
            {
                strCompanyID = value;
            }
        }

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

        public string Cycle
        {
            get
            {
                return strCycle;
            }
            set
            {
                strCycle = value;
            }
        }

        public string CycleCode
        {
            get
            {
                return strCycleCode;
            }
            set
            {
                strCycleCode = value;
            }
        }

        public string IsActive
        {
            get
            {
                return strIsActive;
            }
            set
            {
                // Null, empty or whitespace-only input such as " " becomes "false". Anything else,
                // for example "true" or "Y", is stored as passed, untrimmed.
                if (value == null || value.Trim().Length == 0)
                {
                    strIsActive = "false";
                }
                else
                {
                    strIsActive = value;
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

        public void Refresh()
        {
            strCycleID = "0";
            strCompanyID = "0";
            strBillPeriodID = "0";
            strBillPeriod = string.Empty;
            strCycle = string.Empty;
            strCycleCode = string.Empty;
            // Assigned straight to the field as "false", the same value the setter gives for blank
            // input.
            strIsActive = "false";
            // DateTime.MinValue as short-date text, for example "1/1/0001" under en-US.
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";

            strFormMode = "0";
        }

    }
}
