/*
 * Carries a bill period form's identifier, name, day counts and last-change stamp as strings
 * between the form and its callers. The properties only pass values through, and Refresh loads the
 * blank defaults.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
  public class FormBillPeriod
  {
    /// <summary>
    /// The day counts are kept as text, so nothing here checks that MinDays, MedianDays and MaxDays
    /// are numeric or that they are in order.
    /// </summary>
    private string strBillPeriodID, strMedianDays, strMaxDays,strMinDays,strBillPeriod,
           strDateAltered,strUserAltered,strFormMode;

    public string BillPeriodID
    {
        get { return strBillPeriodID; }
        set { strBillPeriodID = value; }
    }
    public string MedianDays
    {
        get { return strMedianDays; }
        set { strMedianDays = value; }
    }
    public string MaxDays
    {
        get { return strMaxDays; }
        set { strMaxDays = value; }
    }
    public string MinDays
    {
        get { return strMinDays; }
        set { strMinDays = value; }
    }
    public string BillPeriod
    {
        get { return strBillPeriod; }
        set { strBillPeriod = value; }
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

    public void Refresh()
    {
        this.strBillPeriodID = "0";
        this.strMedianDays   = "0";
        this.strMaxDays      = "0";
        this.strMinDays      = "0";
        this.strBillPeriod   = string.Empty;
        // DateTime(1,1,1) equals DateTime.MinValue. Its short date text depends on the current
        // culture, for example "1/1/0001" under en-US, so the stored string can differ between
        // machines.
        this.strDateAltered  = (new DateTime(1,1,1)).ToShortDateString();
        this.strUserAltered  = "0";
        this.strFormMode     = "0";
    }

  }
}
