/*
 * Carries a company NSF definition as ten string properties with plain setters: IDs, NSFCode, NSF,
 * a cost, a percentage, CCMID and audit fields. Values are stored as given and are null until
 * assigned or until Refresh runs.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormNordabexNSF
    {
        #region Properties

        private string strNSFID;
        public string NSFID
        {
            get { return strNSFID; }
            set { strNSFID = value; }
        }

        private string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        private string strNSFCode;
        public string NSFCode
        {
            get { return strNSFCode; }
            set { strNSFCode = value; }
        }

        private string strNSF;
        public string NSF
        {
            get { return strNSF; }
            set { strNSF = value; }
        }

        private string strNSFCost;
        public string NSFCost
        {
            get { return strNSFCost; }
            set { strNSFCost = value; }
        }

        private string strNSFPercentage;
        public string NSFPercentage
        {
            get { return strNSFPercentage; }
            set { strNSFPercentage = value; }
        }

        private string strCCMID;
        public string CCMID
        {
            get { return strCCMID; }
            set { strCCMID = value; }
        }

        private string strDateAltered;
        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        private string strUserAltered;
        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }

        private string strFormMode;
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        /// <summary>
        /// Resets every field. NSFID, CompanyID, UserAltered and FormMode become "0", while
        /// NSFCost, NSFPercentage and CCMID become empty strings rather than "0" or "0.0". Anything
        /// reading them after a reset therefore sees "" instead of a number.
        /// </summary>
        public void Refresh()
        {
            strNSFID = "0";
            strCompanyID = "0";
            strNSFCode = string.Empty;
            strNSF = string.Empty;
            strNSFCost = string.Empty;
            strNSFPercentage = string.Empty;
            strCCMID = string.Empty;
            // Holds the culture-formatted short date of DateTime.MinValue, e.g. "1/1/0001" under
            // en-US.
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }


        #endregion Properties
    }
}
