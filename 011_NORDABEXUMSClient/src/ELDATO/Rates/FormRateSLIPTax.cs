/*
 * Holds the same fields as FormRateSLIP, with the same setters and the same Refresh defaults, as
 * strings for the rate SLIP tax form. Callers set the properties and call Refresh to clear the
 * form.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Rates
{
  public class FormRateSLIPTax
  {
    /// <summary>
    /// Each field stays null until its setter or Refresh assigns it.
    /// </summary>
    private string strRateSLIPID, strRateID, strSLIPCodeID, strSLIPTypeID,
    strDateAltered, strUserAltered, strFormMode,strVersion_No;

    public string Version_No
    {
      get { return strVersion_No; }
      set { strVersion_No = value; }
    }

    public string RateSLIPID
    {
      get { return strRateSLIPID; }
      set { strRateSLIPID = value; }
    }
    public string RateID
    {
      get { return strRateID; }
      set { strRateID = value; }
    }
    public string SLIPCodeID
    {
      get { return strSLIPCodeID; }
      set { strSLIPCodeID = value; }
    }
    public string SLIPTypeID
    {
      get { return strSLIPTypeID; }
      set { strSLIPTypeID = value; }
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
    /// Refresh sets identifiers to "0" and the change date to the culture-dependent short date of
    /// DateTime.MinValue, and it does not assign strVersion_No.
    /// </summary>
    public void Refresh()
    {
      this.strRateSLIPID     = "0";
      this.strRateID         = "0";
      this.strSLIPCodeID     = "0";
      this.strSLIPTypeID     = "0";
      this.strDateAltered    = (new DateTime(1,1,1)).ToShortDateString();
      this.strUserAltered    = "0";
      this.strFormMode       = "0";
    }

  }
}
