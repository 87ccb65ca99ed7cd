/*
 * Holds one tax bracket as strings: its ID, a TaxID, a maximum, a percent, a bracket number, and
 * alteration date, user and form mode. Properties store values unchanged, and Refresh resets all
 * eight fields.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormTaxBracket
    {
        #region Global

        private string strTaxBracketID;
        /// <summary>
        /// TaxID has the same name as FormTax's key; nothing here checks the link.
        /// </summary>
        private string strTaxID;
        /// <summary>
        /// TaxBracketMax and TaxPercent are text reset to "0.0". Nothing parses them, so a percent
        /// of "7.5" or "0.075" is stored as given without conversion.
        /// </summary>
        private string strTaxBracketMax;
        private string strTaxPercent;
        /// <summary>
        /// BracketNo is whole-number text reset to "0"; no ordering or uniqueness across brackets
        /// is enforced here.
        /// </summary>
        private string strBracketNo;
        private string strDateAltered;
        private string strUserAltered;

        private string strFormMode;
        #endregion 

        #region Properties ---

        public string TaxBracketID
        {
            get
            {
                return strTaxBracketID;
            }
            set
            {
                strTaxBracketID = value;
            }
        }

        public string TaxID
        {
            get
            {
                return strTaxID;
            }
            set
            {
                strTaxID = value;
            }
        }

        public string TaxBracketMax
        {
            get
            {
                return strTaxBracketMax;
            }
            set
            {
                strTaxBracketMax = value;
            }
        }

        public string TaxPercent
        {
            get
            {
                return strTaxPercent;
            }
            set
            {
                strTaxPercent = value;
            }
        }

        public string BracketNo
        {
            get
            {
                return strBracketNo;
            }
            set
            {
                strBracketNo = value;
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
            // No field is null after Refresh.
            strTaxBracketID = "0";
            strTaxID = "0";
            strTaxBracketMax = "0.0";
            strTaxPercent = "0.0";
            strBracketNo = "0";
            // DateTime.MinValue as short-date text, for example "1/1/0001" under en-US.
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";

            strFormMode = "0";
        }

    }
}
