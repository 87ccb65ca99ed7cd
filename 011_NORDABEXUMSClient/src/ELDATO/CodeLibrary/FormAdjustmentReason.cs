/*
 * Holds one adjustment reason entry as plain strings, so IDs and the alteration date are text that
 * callers parse or format themselves. A caller fills it through the properties, and Refresh puts
 * the ID, code, reason text, company, date, user and mode fields back to blank-form values. The
 * class declares no constructor, so each field is null until Refresh or a setter runs.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormAdjustmentReason
    {
        #region Global Variables ---
        /// <summary>
        /// None of the setters check or trim their input, so whatever string a caller passes, null
        /// included, comes back unchanged from the matching getter.
        /// </summary>
        private string strAdjReasonID;
        private string strAdjReasonCode;
        private string strAdjReason;
        private string strCompanyID;
        private string strIsActive;

        private string strDateAltered;
        private string strUserAltered;

        private string strFormMode;

        #endregion 

        #region Properties ---
        public string AdjReasonID
        {
            get
            {
                return strAdjReasonID;
            }
            set
            {
                strAdjReasonID = value;
            }
        }

        public string AdjReasonCode
        {
            get
            {
                return strAdjReasonCode;
            }
            set
            {
                strAdjReasonCode = value;
            }
        }

        public string AdjReason
        {
            get
            {
                return strAdjReason;
            }
            set
            {
                strAdjReason = value;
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

        public string IsActive
        {
            get
            {
                return strIsActive;
            }
            set
            {
                strIsActive = value;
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
            // IDs and the user reset to the text "0" and free-text fields reset to an empty
            // string, so neither kind is null after a reset.
            strAdjReasonID = "0";
            strAdjReasonCode = string.Empty;
            strAdjReason = string.Empty;
            strCompanyID = "0";
            // DateTime.MinValue is 1 January 0001, so under en-US settings this stores "1/1/0001";
            // the text follows the current culture's short date pattern.
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
