/*
 * Carries a company SLIP definition as twenty-four string properties. These cover identifiers and
 * lookups (type, scope, GL code, CCMID, budget bill option), costs and percentages, a print notice
 * cost, six Include flags and IsActive. The seven flag setters replace a null, empty or whitespace
 * value with "false" and keep any other string as given; the rest store their input directly.
 * Nothing is parsed, so numeric fields may hold any text. All fields are null until assigned or
 * until Refresh runs.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormNordabexSLIP
    {
        #region Properties

        private string strSLIPCodeID;
        public string SLIPCodeID
        {
            get { return strSLIPCodeID; }
            set { strSLIPCodeID = value; }
        }

        private string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        private string strSLIPCode;
        public string SLIPCode
        {
            get { return strSLIPCode; }
            set { strSLIPCode = value; }
        }

        private string strSLIP;
        public string SLIP
        {
            get { return strSLIP; }
            set { strSLIP = value; }
        }

        private string strGLCodeID;
        public string GLCodeID
        {
            get { return strGLCodeID; }
            set { strGLCodeID = value; }
        }

        /// <summary>
        /// SLIPTypeID and SLIPScopeID are separate IDs stored as text; Refresh sets both to "0".
        /// </summary>
        private string strSLIPTypeID;
        public string SLIPTypeID
        {
            get { return strSLIPTypeID; }
            set { strSLIPTypeID = value; }
        }

        private string strSLIPScopeID;
        public string SLIPScopeID
        {
            get { return strSLIPScopeID; }
            set { strSLIPScopeID = value; }
        }

        /// <summary>
        /// SLIPCost and SLIPPercent are independent; the class does not choose between a fixed cost
        /// and a percentage, and Refresh sets both to "0.0".
        /// </summary>
        private string strSLIPCost;
        public string SLIPCost
        {
            get { return strSLIPCost; }
            set { strSLIPCost = value; }
        }

        private string strSLIPPercent;
        public string SLIPPercent
        {
            get { return strSLIPPercent; }
            set { strSLIPPercent = value; }
        }

        private string strCCMID;
        public string CCMID
        {
            get { return strCCMID; }
            set { strCCMID = value; }
        }
        
        /// <summary>
        /// MinCalcCost and MinCalcPercent are stored like SLIPCost and SLIPPercent, as raw strings
        /// defaulting to "0.0".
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

        private string strPrintNoticeCost;
        public string PrintNoticeCost
        {
            get { return strPrintNoticeCost; }
            set { strPrintNoticeCost = value; }
        }

        /// <summary>
        /// This is the first of six Include flags. Each setter maps null or blank to "false" and
        /// keeps other text unchanged; for example, "true" stays "true" and " 1" stays " 1".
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

        /// <summary>
        /// IncludeFinalBill and IncludeInactiveAccount have no counterpart in FormLienView; they
        /// follow the same blank-to-"false" rule.
        /// </summary>
        private string strIncludeFinalBill;
        public string IncludeFinalBill
        {
            get { return strIncludeFinalBill; }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strIncludeFinalBill = "false";
                }
                else
                {
                    strIncludeFinalBill = value;
                }
            }
        }

        private string strIncludeInactiveAccount;
        public string IncludeInactiveAccount
        {
            get { return strIncludeInactiveAccount; }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strIncludeInactiveAccount = "false";
                }
                else
                {
                    strIncludeInactiveAccount = value;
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

        /// <summary>
        /// BudgetBillOptionID has a plain setter; only the flag properties normalize their input.
        /// </summary>
        private string strBudgetBillOptionID;
        public string BudgetBillOptionID
        {
            get { return strBudgetBillOptionID; }
            set { strBudgetBillOptionID = value; }
        }

        /// <summary>
        /// IsActive is the seventh normalizing setter. Before any assignment or Refresh it reads
        /// null, not "false", because the default comes only from the setter or from Refresh.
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

        /// <summary>
        /// DateAltered and UserAltered are plain strings; the class changes them on its own only in
        /// Refresh.
        /// </summary>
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
        #endregion Properties
        /// <summary>
        /// Resets all twenty-four fields. IDs, BudgetBillOptionID, UserAltered and FormMode get
        /// "0"; costs, percentages and PrintNoticeCost get "0.0"; SLIPCode and SLIP become empty;
        /// the six Include flags and IsActive become "false"; DateAltered gets DateTime.MinValue's
        /// short date text. Fields are written directly, bypassing the setters, so calling this
        /// after filling the object discards every value.
        /// </summary>
        public void Refresh()
        {
            strSLIPCodeID = "0";
            strCompanyID = "0";
            strSLIPCode = string.Empty;            
            strSLIP = string.Empty;            
            strGLCodeID = "0";
            strSLIPTypeID = "0";
            strSLIPScopeID = "0";
            strSLIPCost = "0.0";
            strSLIPPercent = "0.0";
            strCCMID = "0";
            strMinCalcCost = "0.0";
            strMinCalcPercent = "0.0";
            strPrintNoticeCost = "0.0";
            strIncludeLate = "false";
            strIncludeMisc = "false";
            strIncludeTax = "false";
            strIncludeFinalBill = "false";
            strIncludeInactiveAccount = "false";
            strIncludeNSF = "false";
            strBudgetBillOptionID = "0";
            strIsActive = "false";
            // ToShortDateString follows the current culture, so the default date text differs by
            // machine, e.g. "1/1/0001" under en-US.
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
