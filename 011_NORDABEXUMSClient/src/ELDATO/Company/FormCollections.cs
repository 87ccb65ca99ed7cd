/*
 * Holds one company collections record as strings, filled through setters and read back through
 * getters. The six Include flag setters never store null or blank text: null, empty or
 * whitespace-only input becomes "false", and any other text is kept unchanged, so "True" or "yes"
 * pass through as given. Every other setter stores what it gets, null included. Refresh restores
 * defaults for all 15 fields: IDs and UserAltered "0", amounts "0.0", text empty, flags "false",
 * and DateAltered the year-1 date in the current culture's short format. A new instance reads null
 * everywhere until Refresh or the setters run.
 */
namespace NORDABEX.UMS.Client.ELDATO.Company
{
  public class FormCollections
  {
    private string strCollectionsID;
    public string CollectionsID
    {
      get
      {
        return strCollectionsID;
      }
      set
      {
        strCollectionsID = value;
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
    private string strCollectionCode;
    public string CollectionCode
    {
      get
      {
        return strCollectionCode;
      }
      set
      {
        strCollectionCode = value;
      }
    }
    private string strCollection;
    public string Collection
    {
      get
      {
        return strCollection;
      }
      set
      {
        strCollection = value;
      }
    }
    /// <summary>
    /// Amounts are strings, and nothing here checks that they parse as numbers, so "abc" is stored
    /// the same way as "12.50".
    /// </summary>
    private string strMinCalcAmt;
    public string MinCalcAmt
    {
      get
      {
        return strMinCalcAmt;
      }
      set
      {
        strMinCalcAmt = value;
      }
    }
    private string strPrintNoteAmt;
    public string PrintNoteAmt
    {
      get
      {
        return strPrintNoteAmt;
      }
      set
      {
        strPrintNoteAmt = value;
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
        // Trim is used only for the blank test: "   " becomes "false", while " true " is stored
        // with its spaces and "TRUE" keeps its casing.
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
    private string strIncludeFinalBill;
    public string IncludeFinalBill
    {
      get
      {
        return strIncludeFinalBill;
      }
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
    private string strIncludeInactiveAcct;
    public string IncludeInactiveAcct
    {
      get
      {
        return strIncludeInactiveAcct;
      }
      set
      {
        if (value == null || value.Trim().Length == 0)
        {
          strIncludeInactiveAcct = "false";
        }
        else
        {
          strIncludeInactiveAcct = value;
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
    /// Stored in whatever text format the setter receives; only Refresh picks a format for this
    /// field.
    /// </summary>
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
    /// Assigns the backing fields directly, so the flag defaults come from here rather than from
    /// the setters' blank handling; after it runs, no getter returns null.
    /// </summary>
    public void Refresh()
    {
      strCollectionsID = "0";
      strCompanyID = "0";
      strCollectionCode = string.Empty;
      strCollection = string.Empty;
      strMinCalcAmt = "0.0";
      strPrintNoteAmt = "0.0";
      strIncludeLate = "false";
      strIncludeMisc = "false";
      strIncludeTax = "false";
      strIncludeFinalBill = "false";
      strIncludeInactiveAcct = "false";
      strIncludeNSF = "false";
      // DateTime(1,1,1) is the smallest DateTime date, and ToShortDateString formats it with the
      // current culture, for example "1/1/0001" under en-US, so the stored default text depends on
      // machine settings.
      strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
      strUserAltered = "0";
      strFormMode = "0";
    }
  }
}
