/*
 * Holds one row of a bill plan exception listing as strings. This covers the condition text and
 * its identifier, the exception count, the months and the change date. The properties only pass
 * values through, and Refresh restores the blank defaults.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
  public class FormBillPlanExceptionView
  {
    /// <summary>
    /// No constructor sets these fields, so each one is null until its setter or Refresh runs.
    /// </summary>
    private string strBillPlanCondition ,strBillPlanConditionID,
           strBillPlanExcptID, strDateAltered,strExcptCount,strMonths,strFormMode;

    public string BillPlanCondition
    {
        get { return strBillPlanCondition; }
        set { strBillPlanCondition = value; }
    }
    public string BillPlanConditionID
    {
        get { return strBillPlanConditionID; }
        set { strBillPlanConditionID = value; }
    }
    public string BillPlanExcptID
    {
        get { return strBillPlanExcptID; }
        set { strBillPlanExcptID = value; }
    }
    public string DateAltered
    {
        get { return strDateAltered; }
        set { strDateAltered = value; }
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
    public string FormMode
    {
        get { return strFormMode; }
        set { strFormMode = value; }
    }

    public void Refresh()
    {
        this.strBillPlanCondition   = string.Empty;
        this.strBillPlanConditionID = "0";
        this.strBillPlanExcptID     = "0";
        // The short date string comes from the current culture, so the text for DateTime(1,1,1)
        // (for example "1/1/0001" under en-US) differs between machines.
        this.strDateAltered         = (new DateTime(1,1,1)).ToShortDateString();
        this.strExcptCount          = "0";
        this.strMonths              = "0";
        this.strFormMode            = "0";
    }

  }
}
