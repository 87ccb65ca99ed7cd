/*
 * Holds the fields of a company bill payment plan form as plain strings, and no setter checks or
 * changes its input. Callers fill the object through its properties, read it back the same way,
 * and call Refresh to return every field to its blank state before reusing it.
 */
namespace NORDABEX.UMS.Client.ELDATO.Company
{
  public class FormBillPaymentPlanView
  {
    private string strBillPeriodID, strBillPlan, strBillPlanCode, strBillPlanID, strBillPlanType,
      strCompanyID, strFormMode;

    public string BillPeriodID
    {
        get { return strBillPeriodID; }
        set { strBillPeriodID = value; }
    }
    public string BillPlan
    {
        get { return strBillPlan; }
        set { strBillPlan = value; }
    }
    public string BillPlanCode
    {
        get { return strBillPlanCode; }
        set { strBillPlanCode = value; }
    }
    public string BillPlanID
    {
        get { return strBillPlanID; }
        set { strBillPlanID = value; }
    }
    public string BillPlanType
    {
        get { return strBillPlanType; }
        set { strBillPlanType = value; }
    }
    public string CompanyID
    {
        get { return strCompanyID; }
        set { strCompanyID = value; }
    }
    public string FormMode
    {
        get { return strFormMode; }
        set { strFormMode = value; }
    }

    /// <summary>
    /// Identifier fields go back to "0" and text fields to an empty string. Right after Refresh, no
    /// getter returns null, whereas before the first Refresh or set every field is null.
    /// </summary>
    public void Refresh()
    {
        this.strBillPeriodID = "0";
        this.strBillPlan = string.Empty;
        this.strBillPlanCode = string.Empty;
        this.strBillPlanID = "0";
        this.strBillPlanType = string.Empty;
        this.strCompanyID = "0";
        this.strFormMode = "0";
    }

  }
}
