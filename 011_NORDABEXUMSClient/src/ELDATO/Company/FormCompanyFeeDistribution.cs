/*
 * Carries one company fee-distribution entry as eleven string properties, each a plain
 * pass-through to its private field, so IDs and dates travel as text rather than typed values. No
 * constructor sets defaults, so every property reads null until it is assigned or Refresh is
 * called. Refresh overwrites all eleven fields at once, so calling it after assigning values
 * discards them.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormCompanyFeeDistribution
    {
        #region Properties

        private string strCompanyFeeDistributionID;

        public string CompanyFeeDistributionID
        {
            get { return strCompanyFeeDistributionID; }
            set { strCompanyFeeDistributionID = value; }
        }
        private string strCompanyID;

        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        private string strDateAltered;

        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        private string strFeeCalcMethod;

        public string FeeCalcMethod
        {
            get { return strFeeCalcMethod; }
            set { strFeeCalcMethod = value; }
        }

        private string strFeeCalcMethodID;

        public string FeeCalcMethodID
        {
            get { return strFeeCalcMethodID; }
            set { strFeeCalcMethodID = value; }
        }

        private string strFeeDistribution;

        public string FeeDistribution
        {
            get { return strFeeDistribution; }
            set { strFeeDistribution = value; }
        }

        private string strFeeDistributionID;

        public string FeeDistributionID
        {
            get { return strFeeDistributionID; }
            set { strFeeDistributionID = value; }
        }

        private string strFeeType;

        public string FeeType
        {
            get { return strFeeType; }
            set { strFeeType = value; }
        }

        private string strFeeTypeID;

        public string FeeTypeID
        {
            get { return strFeeTypeID; }
            set { strFeeTypeID = value; }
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

        #endregion Properties

        /// <summary>
        /// Resets every field to a blank default. Every ID field, UserAltered and FormMode get "0",
        /// the three text fields get empty strings, and DateAltered gets a date string. It writes
        /// the fields directly rather than through the setters.
        /// </summary>
        public void Refresh()
        {
            strCompanyFeeDistributionID = "0";
            strCompanyID = "0";
            // Formats DateTime.MinValue with the current culture's short date pattern, so the
            // stored text depends on the machine; under en-US it becomes "1/1/0001".
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strFeeCalcMethod = string.Empty;
            strFeeCalcMethodID = "0";
            strFeeDistribution = string.Empty;
            strFeeDistributionID = "0";
            strFeeType = string.Empty;
            strFeeTypeID = "0";
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
