/*
 * Carries the settings of a company lien view as string properties that mix lien fields with SLIP
 * code, cost and percentage fields, none of them parsed. Seven flag properties have setters that
 * turn a null, empty or whitespace-only value into "false" and store anything else untouched: the
 * two write-offs, the four Include flags and IsActive. The other properties store exactly what
 * they are given. No constructor runs Refresh, so every field reads null until assigned. Refresh
 * replaces every field with its default, including values already set.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormLienView
    {
        #region Properties

        private string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        /// <summary>
        /// Backs FeeWriteOff; it holds "false" after a blank assignment or Refresh, and null before
        /// either.
        /// </summary>
        private string strFeeWriteOff;
        public string FeeWriteOff
        {
            get { return strFeeWriteOff; }
            set
            {
                // Trim runs only after the null check, so a null never reaches it. For example, "
                // " trims to length 0 and becomes "false", while "True" or " yes " is kept as
                // given, case and spaces included.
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

        private string strGLCodeID;
        public string GLCodeID
        {
            get { return strGLCodeID; }
            set { strGLCodeID = value; }
        }

        /// <summary>
        /// IncludeLate, IncludeMisc, IncludeNSF and IncludeTax share FeeWriteOff's blank-to-"false"
        /// rule; the stored text is not compared with "true" or "false".
        /// </summary>
        private string strIncludeLate;
        public string IncludeLate
        {
            get { return strIncludeLate; }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strIncludeLate = "false";
                }
                else
                {
                    strIncludeLate = value;
                }
            }
        }

        private string strIncludeMisc;
        public string IncludeMisc
        {
            get { return strIncludeMisc; }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strIncludeMisc = "false";
                }
                else
                {
                    strIncludeMisc = value;
                }
            }
        }

        private string strIncludeNSF;
        public string IncludeNSF
        {
            get { return strIncludeNSF; }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strIncludeNSF = "false";
                }
                else
                {
                    strIncludeNSF = value;
                }
            }
        }

        private string strIncludeTax;
        public string IncludeTax
        {
            get { return strIncludeTax; }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strIncludeTax = "false";
                }
                else
                {
                    strIncludeTax = value;
                }
            }
        }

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

        private string strLIENCCMID;
        public string LIENCCMID
        {
            get { return strLIENCCMID; }
            set { strLIENCCMID = value; }
        }

        /// <summary>
        /// LienDateAltered and SlipDateAltered are independent date strings; Refresh gives both the
        /// same culture-formatted DateTime.MinValue text.
        /// </summary>
        private string strLienDateAltered;
        public string LienDateAltered
        {
            get { return strLienDateAltered; }
            set { strLienDateAltered = value; }
        }

        /// <summary>
        /// Stored as raw text, like MinDays; Refresh puts "0" in both.
        /// </summary>
        private string strMaxDays;
        public string MaxDays
        {
            get { return strMaxDays; }
            set { strMaxDays = value; }
        }

        /// <summary>
        /// MinCalcCost and MinCalcPercent default to "0.0" rather than "0", matching the other cost
        /// and percentage fields in Refresh.
        /// </summary>
        private string strMinCalcCost;
        public string MinCalcCost
        {
            get { return strMinCalcCost; }
            set { strMinCalcCost = value; }
        }

        private string strMinCalcPercent;
        public string MinCalcPercent
        {
            get { return strMinCalcPercent; }
            set { strMinCalcPercent = value; }
        }

        private string strMinDays;
        public string MinDays
        {
            get { return strMinDays; }
            set { strMinDays = value; }
        }

        /// <summary>
        /// PostageWriteOff follows the same blank-to-"false" rule as FeeWriteOff and is the last
        /// normalizing setter in the class.
        /// </summary>
        private string strPostageWriteOff;
        public string PostageWriteOff
        {
            get { return strPostageWriteOff; }
            set
            {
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

        private string strSLIP;
        public string SLIP
        {
            get { return strSLIP; }
            set { strSLIP = value; }
        }

        private string strSLIPCCMID;
        public string SLIPCCMID
        {
            get { return strSLIPCCMID; }
            set { strSLIPCCMID = value; }
        }

        private string strSLIPCode;
        public string SLIPCode
        {
            get { return strSLIPCode; }
            set { strSLIPCode = value; }
        }

        private string strSLIPCodeID;
        public string SLIPCodeID
        {
            get { return strSLIPCodeID; }
            set { strSLIPCodeID = value; }
        }

        private string strSLIPCost;
        public string SLIPCost
        {
            get { return strSLIPCost; }
            set { strSLIPCost = value; }
        }

        /// <summary>
        /// SLIPCost2 and SLIPPercent2 are separate from SLIPCost and SLIPPercent; the class does
        /// not relate the two pairs, and Refresh sets all four to "0.0".
        /// </summary>
        private string strSLIPCost2;
        public string SLIPCost2
        {
            get { return strSLIPCost2; }
            set { strSLIPCost2 = value; }
        }

        private string strSlipDateAltered;
        public string SlipDateAltered
        {
            get { return strSlipDateAltered; }
            set { strSlipDateAltered = value; }
        }

        private string strSLIPPercent;
        public string SLIPPercent
        {
            get { return strSLIPPercent; }
            set { strSLIPPercent = value; }
        }

        private string strSLIPPercent2;
        public string SLIPPercent2
        {
            get { return strSLIPPercent2; }
            set { strSLIPPercent2 = value; }
        }

        private string strSLIPScopeID;
        public string SLIPScopeID
        {
            get { return strSLIPScopeID; }
            set { strSLIPScopeID = value; }
        }

        private string strSLIPTypeID;
        public string SLIPTypeID
        {
            get { return strSLIPTypeID; }
            set { strSLIPTypeID = value; }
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
        /// Resets all 28 fields. IDs, day counts, UserAltered and FormMode get "0"; costs and
        /// percentages get "0.0"; flags get "false"; SLIP and SLIPCode become empty; both dates get
        /// DateTime.MinValue's short date text. Fields are assigned directly, so the setters' blank
        /// check does not run, and every flag still ends up "false".
        /// </summary>
        public void Refresh()
        {
            strCompanyID = "0";
            strFeeWriteOff = "false";
            strGLCodeID = "0";
            strIncludeLate = "false";
            strIncludeMisc = "false";
            strIncludeNSF = "false";
            strIncludeTax = "false";
            strIsActive = "false";
            strLIENCCMID = "0";
            // ToShortDateString uses the current culture, so the default text varies by machine;
            // under en-US both dates read "1/1/0001".
            strLienDateAltered = DateTime.MinValue.ToShortDateString();
            strMaxDays = "0";
            strMinCalcCost = "0.0";
            strMinCalcPercent = "0.0";
            strMinDays = "0";
            strPostageWriteOff = "false";
            strSLIP = string.Empty;
            strSLIPCCMID = "0";
            strSLIPCode = string.Empty;
            strSLIPCodeID = "0";
            strSLIPCost = "0.0";
            strSLIPCost2 = "0.0";
            strSlipDateAltered = DateTime.MinValue.ToShortDateString();
            strSLIPPercent = "0.0";
            strSLIPPercent2 = "0.0";
            strSLIPScopeID = "0";
            strSLIPTypeID = "0";
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
