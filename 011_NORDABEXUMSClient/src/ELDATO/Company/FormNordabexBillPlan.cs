/*
 * Holds one bill plan's settings as strings. It keeps the plan's ID, company, name and code; ID
 * links to a bill plan type, bill period and RoundMoneyID entry; recalculation and usage figures;
 * HiVar, LoVar and VarIncrement; and settlement settings. Three flags, AllowManualBudget,
 * SettlementOpt and IsActive, store "false" for null or blank input and the given text otherwise.
 * Every other setter stores its value unchanged. Refresh assigns all 19 fields a default, and
 * until it runs a new instance returns null from each getter.
 */
namespace NORDABEX.UMS.Client.ELDATO.Company
{
  public class FormNordabexBillPlan
  {
    private string strBillPlanID;
    public string BillPlanID
    {
      get
      {
        return strBillPlanID;
      }
      set
      {
        strBillPlanID = value;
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
    private string strBillPlan;
    public string BillPlan
    {
      get
      {
        return strBillPlan;
      }
      set
      {
        strBillPlan = value;
      }
    }
    private string strBillPlanCode;
    public string BillPlanCode
    {
      get
      {
        return strBillPlanCode;
      }
      set
      {
        strBillPlanCode = value;
      }
    }
    /// <summary>
    /// BillPlanTypeID shares its name with the ID field of FormBillPlanType, and nothing here
    /// checks that a matching entry exists.
    /// </summary>
    private string strBillPlanTypeID;
    public string BillPlanTypeID
    {
      get
      {
        return strBillPlanTypeID;
      }
      set
      {
        strBillPlanTypeID = value;
      }
    }
    private string strBillPeriodID;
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
    private string strAllowManualBudget;
    public string AllowManualBudget
    {
      get
      {
        return strAllowManualBudget;
      }
      set
      {
        // Blank input maps to "false"; "no" or "0" are kept as typed, so anything reading this
        // flag may see more than two values.
        if (value == null || value.Trim().Length == 0)
        {
          strAllowManualBudget = "false";
        }
        else
        {
          strAllowManualBudget = value;
        }
      }
    }
    /// <summary>
    /// RoundMoneyID shares its name with the ID field of FormNordabexRoundMoney and is stored
    /// without lookup or check.
    /// </summary>
    private string strRoundMoneyID;
    public string RoundMoneyID
    {
      get
      {
        return strRoundMoneyID;
      }
      set
      {
        strRoundMoneyID = value;
      }
    }
    private string strRecalcFrequency;
    public string RecalcFrequency
    {
      get
      {
        return strRecalcFrequency;
      }
      set
      {
        strRecalcFrequency = value;
      }
    }
    /// <summary>
    /// UsageDivisor resets to "0", so code that parses it and divides by it after Refresh gets a
    /// zero divisor.
    /// </summary>
    private string strUsageDivisor;
    public string UsageDivisor
    {
      get
      {
        return strUsageDivisor;
      }
      set
      {
        strUsageDivisor = value;
      }
    }
    /// <summary>
    /// HiVar and LoVar reset to "0.0" and VarIncrement to "0"; nothing here keeps HiVar at or above
    /// LoVar.
    /// </summary>
    private string strHiVar;
    public string HiVar
    {
      get
      {
        return strHiVar;
      }
      set
      {
        strHiVar = value;
      }
    }
    private string strLoVar;
    public string LoVar
    {
      get
      {
        return strLoVar;
      }
      set
      {
        strLoVar = value;
      }
    }
    private string strVarIncrement;
    public string VarIncrement
    {
      get
      {
        return strVarIncrement;
      }
      set
      {
        strVarIncrement = value;
      }
    }
    private string strSettlementOpt;
    public string SettlementOpt
    {
      get
      {
        return strSettlementOpt;
      }
      set
      {
        // Same rule as AllowManualBudget: null or whitespace gives "false", and other text is
        // stored as given.
        if (value == null || value.Trim().Length == 0)
        {
          strSettlementOpt = "false";
        }
        else
        {
          strSettlementOpt = value;
        }
      }
    }
    /// <summary>
    /// SettlementMonth is a free string reset to "0"; no month range such as 1 to 12 is checked
    /// here.
    /// </summary>
    private string strSettlementMonth;
    public string SettlementMonth
    {
      get
      {
        return strSettlementMonth;
      }
      set
      {
        strSettlementMonth = value;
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
    private string strIsActive;
    public string IsActive
    {
      get
      {
        return strIsActive;
      }
      set
      {
        // IsActive applies the same blank-to-"false" rule as the other two flags.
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
    /// Gives all 19 fields a default: "0" for IDs, counts and FormMode, "0.0" for HiVar and LoVar,
    /// "false" for the three flags and empty text for BillPlan and BillPlanCode.
    /// </summary>
    public void Refresh()
    {
      strBillPlanID = "0";
      strCompanyID = "0";
      strBillPlan = string.Empty;
      strBillPlanCode = string.Empty;
      strBillPlanTypeID = "0";
      strBillPeriodID = "0";
      strAllowManualBudget = "false";
      strRoundMoneyID = "0";
      strRecalcFrequency = "0";
      strUsageDivisor = "0";
      strHiVar = "0.0";
      strLoVar = "0.0";
      strVarIncrement = "0";
      strSettlementOpt = "false";
      strSettlementMonth = "0";
      // The default date text depends on the current culture, for example "1/1/0001" under en-US.
      strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
      strUserAltered = "0";
      strFormMode = "0";
      strIsActive = "false";
    }
  }
}
