/*
 * Holds a company's delinquency settings as strings: several text values, each beside a matching
 * ID field such as CCM with CCMID or GLCode with GLCodeID, along with cost and percent amounts and
 * seven true/false flags. The flag setters, the six Include ones and IsActive, map null, empty or
 * whitespace-only input to "false" and store anything else as given. Every other setter stores its
 * value unchanged, null included. Refresh is the only place a known state is set, since a new
 * instance holds null in each of its 33 fields.
 */
namespace NORDABEX.UMS.Client.ELDATO.Company
{
  public class FormDelinquency
  {
        /// <summary>
        /// BudgetBillOption and BudgetBillOptionID are set independently; changing one leaves the
        /// other as it was, so a caller that changes one must also set the other to keep the pair
        /// matching.
        /// </summary>
        private string strBudgetBillOption;
        public string BudgetBillOption
        {
          get
          {
            return strBudgetBillOption;
          }
          set
          {
            strBudgetBillOption = value;
          }
        }
        private string strBudgetBillOptionID;
        public string BudgetBillOptionID
        {
          get
          {
            return strBudgetBillOptionID;
          }
          set
          {
            strBudgetBillOptionID = value;
          }
        }
        /// <summary>
        /// CCM and CCMID follow the same pairing: setting one leaves the other unchanged.
        /// </summary>
        private string strCCM;
        public string CCM
        {
          get
          {
            return strCCM;
          }
          set
          {
            strCCM = value;
          }
        }
        private string strCCMID;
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
        private string strCompanyID;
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
        private string strDateAltered;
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
        /// <summary>
        /// GLCode and GLCodeID are separate strings; changing the ID does not refresh the code
        /// text, and the reverse holds too.
        /// </summary>
        private string strGLCode;
        public string GLCode
        {
          get
          {
            return strGLCode;
          }
          set
          {
            strGLCode = value;
          }
        }
        private string strGLCodeID;
        public string GLCodeID
        {
          get
          {
            return strGLCodeID;
          }
          set
          {
            strGLCodeID = value;
          }
        }
        private string strIncludeFinalBill;
        public string IncludeFinalBill
        {
          get
          {
            return strIncludeFinalBill;
          }
          set
          {
            // The blank test trims first, so "\t" and "   " store "false"; a value like "0" or
            // "no" is not blank and is stored exactly as given.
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
          get
          {
            return strIncludeInactiveAccount;
          }
          set
          {
            // Same blank rule as IncludeFinalBill: null gives "false", while "True" stays "True"
            // with its casing.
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
        private string strIncludeLate;
        public string IncludeLate
        {
          get
          {
            return strIncludeLate;
          }
          set
          {
            // Setting null here does not keep the old value; the field becomes "false".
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
          get
          {
            return strIncludeMisc;
          }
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
          get
          {
            return strIncludeNSF;
          }
          set
          {
            // After this setter runs, the field is never null or blank, whatever the input.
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
          get
          {
            return strIncludeTax;
          }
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
          get
          {
            return strIsActive;
          }
          set
          {
            // IsActive follows the Include flags' rule, so after Refresh or after a blank set it
            // reads "false".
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
        /// Cost and percent values stay as text; no parsing or range check happens here, so "-5" or
        /// "150" is stored as given, and after Refresh each reads "0.0".
        /// </summary>
        private string strMinCalcCost;
        public string MinCalcCost
        {
          get
          {
            return strMinCalcCost;
          }
          set
          {
            strMinCalcCost = value;
          }
        }
        private string strMinCalcPercent;
        public string MinCalcPercent
        {
          get
          {
            return strMinCalcPercent;
          }
          set
          {
            strMinCalcPercent = value;
          }
        }
        private string strPrintNoticeCost;
        public string PrintNoticeCost
        {
          get
          {
            return strPrintNoticeCost;
          }
          set
          {
            strPrintNoticeCost = value;
          }
        }
        /// <summary>
        /// SLIP and its related fields, its code, scope, type, cost, percent and their IDs, are
        /// separate strings; setting one updates no other.
        /// </summary>
        private string strSLIP;
        public string SLIP
        {
          get
          {
            return strSLIP;
          }
          set
          {
            strSLIP = value;
          }
        }
        private string strSLIPCode;
        public string SLIPCode
        {
          get
          {
            return strSLIPCode;
          }
          set
          {
            strSLIPCode = value;
          }
        }
        private string strSLIPCodeID;
        public string SLIPCodeID
        {
          get
          {
            return strSLIPCodeID;
          }
          set
          {
            strSLIPCodeID = value;
          }
        }
        private string strSLIPCost;
        public string SLIPCost
        {
          get
          {
            return strSLIPCost;
          }
          set
          {
            strSLIPCost = value;
          }
        }
        private string strSLIPPercent;
        public string SLIPPercent
        {
          get
          {
            return strSLIPPercent;
          }
          set
          {
            strSLIPPercent = value;
          }
        }
        private string strSLIPScope;
        public string SLIPScope
        {
          get
          {
            return strSLIPScope;
          }
          set
          {
            strSLIPScope = value;
          }
        }
        /// <summary>
        /// SLIPTaxID is stored apart from TaxID; the two can hold different values, and nothing
        /// here relates them.
        /// </summary>
        private string strSLIPTaxID;
        public string SLIPTaxID
        {
            get
            {
                return strSLIPTaxID;
            }
            set
            {
              strSLIPTaxID = value;
            }
          }

        private string strSLIPScopeID;
        public string SLIPScopeID
        {
          get
          {
            return strSLIPScopeID;
          }
          set
          {
            strSLIPScopeID = value;
          }
        }
        private string strSLIPType;
        public string SLIPType
        {
          get
          {
            return strSLIPType;
          }
          set
          {
            strSLIPType = value;
          }
        }
        private string strSLIPTypeID;
        public string SLIPTypeID
        {
          get
          {
            return strSLIPTypeID;
          }
          set
          {
            strSLIPTypeID = value;
          }
        }
        /// <summary>
        /// TaxCode, TaxID and TaxTypeID are linked only by name; each one is set on its own.
        /// </summary>
        private string strTaxCode;
        public string TaxCode
         {
            get
            {
              return strTaxCode;
            }
            set
            {
              strTaxCode = value;
            }
          }

        private string strTaxID;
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
        private string strTaxTypeID;
        public string TaxTypeID
        {
          get
          {
            return strTaxTypeID;
          }
          set
          {
            strTaxTypeID = value;
          }
        }
        /// <summary>
        /// UserAltered is a string; Refresh sets it to "0", and the setter keeps whatever it is
        /// passed.
        /// </summary>
        private string strUserAltered;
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
        /// <summary>
        /// FormMode is a plain string; Refresh sets "0", and no other value is checked or defined
        /// here.
        /// </summary>
        private string strFormMode;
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

        /// <summary>
        /// Assigns every one of the 33 backing fields, so after it runs no getter returns null. The
        /// order of assignments has no effect, because each line writes a different field.
        /// </summary>
        public void Refresh()
        {
          strBudgetBillOption = string.Empty;
          strBudgetBillOptionID = "0";
          strCCM = string.Empty;
          strCCMID = "0";
          strCompanyID = "0";
          // The default comes from the current culture's short date pattern, such as "1/1/0001"
          // under en-US or "01.01.0001" under de-DE, so the reset text differs between machines.
          strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
          strGLCode = string.Empty;
          strGLCodeID = "0";
          strIncludeFinalBill = "false";
          strIncludeInactiveAccount = "false";
          strIncludeLate = "false";
          strIncludeMisc = "false";
          strIncludeNSF = "false";
          strIncludeTax = "false";
          strIsActive = "false";
          // Decimal-style amounts reset to "0.0", while IDs reset to "0"; both are only text.
          strMinCalcCost = "0.0";
          strMinCalcPercent = "0.0";
          strPrintNoticeCost = "0.0";
          strSLIP = string.Empty;
          strSLIPCode = string.Empty;
          strSLIPCodeID = "0";
          strSLIPCost = "0.0";
          strSLIPPercent = "0.0";
          strSLIPScope = string.Empty;
          strSLIPScopeID = "0";
          strSLIPType = string.Empty;
          strSLIPTaxID = "0";
          strTaxCode = string.Empty;
          strSLIPTypeID = "0";
          strTaxID = "0";
          strTaxTypeID = "0";
          strUserAltered = "0";
          strFormMode = "0";
        }
    }
}
