/*
 * Carries a company discount definition as fourteen string properties: identifiers, a code and
 * name, fixed and variable costs, expiration days, an active flag and audit fields. IsActive is
 * the only setter that changes its input, turning null or blank into "false". Version_No is
 * exposed under a different name from its backing field strRowVersion. Like the other fields, it
 * is null until assigned or until Refresh clears it.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormNordabexDiscount
    {
        #region Properties

        private string strDiscountID;
        public string DiscountID
        {
            get { return strDiscountID; }
            set { strDiscountID = value; }
        }

        private string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        private string strDiscountCode;
        public string DiscountCode
        {
            get { return strDiscountCode; }
            set { strDiscountCode = value; }
        }

        private string strGLCodeID;
        public string GLCodeID
        {
            get { return strGLCodeID; }
            set { strGLCodeID = value; }
        }

        private string strCCMID;
        public string CCMID
        {
            get { return strCCMID; }
            set { strCCMID = value; }
        }

        /// <summary>
        /// FixedCost and VarCost are separate raw strings; nothing here combines or parses them,
        /// and Refresh sets both to "0.0".
        /// </summary>
        private string strFixedCost;
        public string FixedCost
        {
            get { return strFixedCost; }
            set { strFixedCost = value; }
        }

        private string strVarCost;
        public string VarCost
        {
            get { return strVarCost; }
            set { strVarCost = value; }
        }

        private string strExpirationDays;
        public string ExpirationDays
        {
            get { return strExpirationDays; }
            set { strExpirationDays = value; }
        }

        private string strDiscount;
        public string Discount
        {
            get { return strDiscount; }
            set { strDiscount = value; }
        }

        /// <summary>
        /// A null, empty or whitespace-only value is stored as "false"; for example, "  " becomes
        /// "false", while "false " keeps its trailing space.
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
        /// Backs Version_No; Refresh resets it to an empty string, not "0", so it reads as empty
        /// after a reset.
        /// </summary>
        private string strRowVersion;
        public string Version_No
        {
            get { return strRowVersion; }
            set { strRowVersion = value; }
        }

        #endregion Properties

        /// <summary>
        /// Resets all fourteen fields. IDs, ExpirationDays, UserAltered and FormMode get "0", and
        /// costs get "0.0". DiscountCode, Discount and the version become empty, IsActive becomes
        /// "false", and DateAltered gets DateTime.MinValue's short date text.
        /// </summary>
        public void Refresh()
        {
            strDiscountID = "0";
            strCompanyID = "0";
            strDiscountCode = string.Empty;
            strGLCodeID = "0";
            strCCMID = "0";
            strFixedCost = "0.0";
            strVarCost = "0.0";
            strExpirationDays = "0";
            strDiscount = string.Empty;
            strIsActive = "false";
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
            strRowVersion = string.Empty;
        }
    }
}
