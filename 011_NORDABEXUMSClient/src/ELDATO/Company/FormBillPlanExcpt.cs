/*
 * Carries the editable fields of a bill plan exception record as strings. These are its own
 * identifier, the plan and condition it links to, the count and months, and who changed it and
 * when. Callers set the properties, and Refresh restores the defaults when the form is cleared.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
  public class FormBillPlanExcpt
  {
    /// <summary>
    /// Every field is null until set, because there is no constructor.
    /// </summary>
    private string strBillPlanExcptID, strBillPlanID, strBillPlanConditionID,
         strExcptCount,strMonths,strDateAltered,strUserAltered,strFormMode;

    public string BillPlanExcptID
    {
        get { return strBillPlanExcptID; }
        set { strBillPlanExcptID = value; }
    }
    public string BillPlanID
    {
        get { return strBillPlanID; }
        set { strBillPlanID = value; }
    }
    public string BillPlanConditionID
    {
        get { return strBillPlanConditionID; }
        set { strBillPlanConditionID = value; }
    }
    public string ExcptCount
    {
        get { return strExcptCount; }
        set { strExcptCount = value; }
    }
    public string Months
    {
        get { return strMonths; }
        set { strMonths = value; }
    }
    public string DateAltered
    {
        get { return strDateAltered; }
        set { strDateAltered = value; }
    }
    public string UserAltered
    {
        get { return strUserAltered; }
        set { strUserAltered = value; }
    }
    public string FormMode
    {
        get { return strFormMode; }
        set { strFormMode = value; }
    }

    /// <summary>
    /// All identifiers and numeric fields become "0" here, so a refreshed object reads as having no
    /// plan, condition or user linked.
    /// </summary>
    public void Refresh()
    {
        this.strBillPlanExcptID     = "0";
        this.strBillPlanID          = "0";
        this.strBillPlanConditionID = "0";
        this.strExcptCount          = "0";
        this.strMonths              = "0";
        // The culture-dependent short date of DateTime.MinValue marks an unset change date, for
        // example "1/1/0001" under en-US.
        this.strDateAltered         = (new DateTime(1,1,1)).ToShortDateString();
        this.strUserAltered         = "0";
        this.strFormMode            = "0";
    }

  }
}
