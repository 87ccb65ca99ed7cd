/*
 * Carries a bill plan condition's ID and text plus a form mode as strings. The setters store input
 * unchanged, null included, and Refresh puts back "0", empty text and "0".
 */
namespace NORDABEX.UMS.Client.ELDATO.Company
{
  public class FormNordabexBillPlanCondition
  {
    private string strBillPlanConditionID;
    public string BillPlanConditionID
    {
      get
      {
        return strBillPlanConditionID;
      }
      set
      {
        strBillPlanConditionID = value;
      }
    }
    private string strBillPlanCondition;
    public string BillPlanCondition
    {
      get
      {
        return strBillPlanCondition;
      }
      set
      {
        strBillPlanCondition = value;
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
    /// A new instance reads null from each getter until this runs.
    /// </summary>
    public void Refresh()
    {
      strBillPlanConditionID = "0";
      strBillPlanCondition = string.Empty;
      strFormMode = "0";
    }
  }
}
