/*
 * Carries a company miscellaneous fee row as eighteen string properties. It combines the fee's own
 * code, cost and GL fields with service and tax lookups, each an ID alongside its display text.
 * Only IsActive alters its input, replacing a null or blank value with "false"; every other setter
 * stores what it is given. Fields stay null until assigned or until Refresh fills them with
 * defaults.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormMiscFeeView
    {
        #region Properties

        private string strDateAltered;
        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        /// <summary>
        /// GLCode holds display text and GLCodeID its identifier; the class does not keep them in
        /// step, so setting one leaves the other as it was.
        /// </summary>
        private string strGLCode;
        public string GLCode
        {
            get { return strGLCode; }
            set { strGLCode = value; }
        }

        private string strGLCodeID;
        public string GLCodeID
        {
            get { return strGLCodeID; }
            set { strGLCodeID = value; }
        }

        /// <summary>
        /// For example, assigning "" stores "false", while assigning "Y" stores "Y"; a kept value
        /// is not trimmed.
        /// </summary>
        private string strIsActive;
        public string IsActive
        {
            get { return strIsActive; }
            set
            {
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

        private string strMisc;
        public string Misc
        {
            get { return strMisc; }
            set { strMisc = value; }
        }

        private string strMiscCode;
        public string MiscCode
        {
            get { return strMiscCode; }
            set { strMiscCode = value; }
        }

        private string strMiscCodeID;
        public string MiscCodeID
        {
            get { return strMiscCodeID; }
            set { strMiscCodeID = value; }
        }

        private string strMiscCost;
        public string MiscCost
        {
            get { return strMiscCost; }
            set { strMiscCost = value; }
        }

        private string strService;
        public string Service
        {
            get { return strService; }
            set { strService = value; }
        }

        private string strServiceID;
        public string ServiceID
        {
            get { return strServiceID; }
            set { strServiceID = value; }
        }

        private string strTaxCode;
        public string TaxCode
        {
            get { return strTaxCode; }
            set { strTaxCode = value; }
        }

        private string strTaxID;
        public string TaxID
        {
            get { return strTaxID; }
            set { strTaxID = value; }
        }

        private string strTaxType;
        public string TaxType
        {
            get { return strTaxType; }
            set { strTaxType = value; }
        }

        private string strTaxTypeID;
        public string TaxTypeID
        {
            get { return strTaxTypeID; }
            set { strTaxTypeID = value; }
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
        /// MiscTaxID is a separate field from TaxID; Refresh sets both to "0".
        /// </summary>
        private string strMiscTaxID;
        public string MiscTaxID
        {
            get { return strMiscTaxID; }
            set { strMiscTaxID = value; }
        }

        private string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        #endregion Properties

        /// <summary>
        /// Resets all eighteen fields. IDs, UserAltered and FormMode get "0", MiscCost gets "0.0",
        /// text fields become empty, IsActive becomes "false", and DateAltered gets the
        /// culture-formatted short date of DateTime.MinValue.
        /// </summary>
        public void Refresh()
        {
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strGLCode = string.Empty;
            strGLCodeID = "0";
            strIsActive = "false";
            strMisc = string.Empty;
            strMiscCode = string.Empty;
            strMiscCodeID = "0";
            strMiscCost = "0.0";
            strService = string.Empty;
            strServiceID = "0";
            strTaxCode = string.Empty;
            strTaxID = "0";
            strTaxType = string.Empty;
            strTaxTypeID = "0";
            strUserAltered = "0";
            strFormMode = "0";
            // The last two assignments go through the properties rather than the fields; their
            // setters store the value unchanged, so the effect is the same.
            MiscTaxID = "0";
            CompanyID = "0";
        }
    }
}
