/*
 * Holds one deposit setup as strings. It keeps the deposit's own ID, code and Deposit text, plus
 * IDs for its type, service, GL code, interest application, final deposit type and refund type,
 * along with refund and interest figures. IsActive and IsCompound are the only fields whose
 * setters change input, turning null or blank text into "false"; every other setter stores what it
 * gets. Refresh gives each of the 20 fields a default, so none reads null afterwards, as each does
 * on a new instance.
 */
namespace NORDABEX.UMS.Client.ELDATO.Company
{
  public class FormDeposit
  {
    private string strDepositID;
    public string DepositID
    {
      get
      {
        return strDepositID;
      }
      set
      {
        strDepositID = value;
      }
    }
    private string strDepositTypeID;
    public string DepositTypeID
    {
      get
      {
        return strDepositTypeID;
      }
      set
      {
        strDepositTypeID = value;
      }
    }
    private string strServiceID;
    public string ServiceID
    {
      get
      {
        return strServiceID;
      }
      set
      {
        strServiceID = value;
      }
    }
    private string strDepositCode;
    public string DepositCode
    {
      get
      {
        return strDepositCode;
      }
      set
      {
        strDepositCode = value;
      }
    }
    /// <summary>
    /// Only the ID is kept; this class has no matching GL code text field.
    /// </summary>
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
    private string strInterestApplicationID;
    public string InterestApplicationID
    {
      get
      {
        return strInterestApplicationID;
      }
      set
      {
        strInterestApplicationID = value;
      }
    }
    private string strFinalDepositTypeID;
    public string FinalDepositTypeID
    {
      get
      {
        return strFinalDepositTypeID;
      }
      set
      {
        strFinalDepositTypeID = value;
      }
    }
    private string strDepositRefundTypeID;
    public string DepositRefundTypeID
    {
      get
      {
        return strDepositRefundTypeID;
      }
      set
      {
        strDepositRefundTypeID = value;
      }
    }
    private string strDeposit;
    public string Deposit
    {
      get
      {
        return strDeposit;
      }
      set
      {
        strDeposit = value;
      }
    }
    /// <summary>
    /// DepositCost, RefundFixedCost, RefundPercent and InterestPercent reset to "0.0", while
    /// RefundDays and InterestDays reset to "0". The defaults tell decimal fields from whole-number
    /// fields only by their text.
    /// </summary>
    private string strDepositCost;
    public string DepositCost
    {
      get
      {
        return strDepositCost;
      }
      set
      {
        strDepositCost = value;
      }
    }
    /// <summary>
    /// Day counts are strings too; "30" and "thirty" are both stored as given, with no range check.
    /// </summary>
    private string strRefundDays;
    public string RefundDays
    {
      get
      {
        return strRefundDays;
      }
      set
      {
        strRefundDays = value;
      }
    }
    private string strRefundFixedCost;
    public string RefundFixedCost
    {
      get
      {
        return strRefundFixedCost;
      }
      set
      {
        strRefundFixedCost = value;
      }
    }
    private string strRefundPercent;
    public string RefundPercent
    {
      get
      {
        return strRefundPercent;
      }
      set
      {
        strRefundPercent = value;
      }
    }
    /// <summary>
    /// InterestPercent and InterestDays are independent strings; setting one leaves the other
    /// unchanged.
    /// </summary>
    private string strInterestPercent;
    public string InterestPercent
    {
      get
      {
        return strInterestPercent;
      }
      set
      {
        strInterestPercent = value;
      }
    }
    private string strInterestDays;
    public string InterestDays
    {
      get
      {
        return strInterestDays;
      }
      set
      {
        strInterestDays = value;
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
        // A whitespace string such as "  " counts as blank and becomes "false"; any other text,
        // "false" included, is stored as passed.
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
    private string strIsCompound;
    public string IsCompound
    {
      get
      {
        return strIsCompound;
      }
      set
      {
        // Only null or whitespace-only input is replaced, so "0" stays "0" rather than becoming
        // "false".
        if (value == null || value.Trim().Length == 0)
        {
          strIsCompound = "false";
        }
        else
        {
          strIsCompound = value;
        }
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

    /// <summary>
    /// Restores all 20 fields; a new instance's fields start null.
    /// </summary>
    public void Refresh()
    {
          strDepositID = "0";
          strDepositTypeID = "0";
          strServiceID = "0";
          strDepositCode = string.Empty;
          strGLCodeID = "0";
          strInterestApplicationID = "0";
          strFinalDepositTypeID = "0";
          strDepositRefundTypeID = "0";
          strDeposit = string.Empty;
          strDepositCost = "0.0";
          strRefundDays = "0";
          strRefundFixedCost = "0.0";
          strRefundPercent = "0.0";
          strInterestPercent = "0.0";
          strInterestDays = "0";
          strIsActive = "false";
          strIsCompound = "false";
          // Year-1 date formatted with the current culture's short date pattern, for example
          // "1/1/0001" in en-US.
          strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
          strUserAltered = "0";
          strFormMode = "0";
    }
  }
}
