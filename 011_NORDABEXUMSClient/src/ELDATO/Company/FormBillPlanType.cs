/*
 * Carries a bill plan type's ID, name and form mode as plain strings. Refresh puts back "0", empty
 * text and "0"; until it runs, a new instance returns null from each getter.
 */
namespace NORDABEX.UMS.Client.ELDATO.Company
{
  public class FormBillPlanType
  {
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
    private string strBillPlanType;
    public string BillPlanType
    {
      get
      {
        return strBillPlanType;
      }
      set
      {
        strBillPlanType = value;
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
    /// Writes the fields directly; these setters never change a value, so calling them would store
    /// the same defaults.
    /// </summary>
    public void Refresh()
    {
      strBillPlanTypeID = "0";
      strBillPlanType = string.Empty;
      strFormMode = "0";
    }
  }
}
