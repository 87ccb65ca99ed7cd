/*
 * Carries a surcharge service link as strings: the link identifier, the rate and service, and the
 * change stamp and version. The properties only pass values through, and Refresh restores the
 * defaults.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Rates
{
  public class FormSurchargeService
  {
    /// <summary>
    /// No constructor sets these fields, so each is null until its setter or Refresh runs.
    /// </summary>
    private string strSurchargeServiceID, strRateID, strServiceID,
    strDateAltered, strUserAltered, strFormMode,strVersion_No;

    public string Version_No
    {
      get { return strVersion_No; }
      set { strVersion_No = value; }
    }

    public string SurchargeServiceID
    {
      get { return strSurchargeServiceID; }
      set { strSurchargeServiceID = value; }
    }
    public string RateID
    {
      get { return strRateID; }
      set { strRateID = value; }
    }
    public string ServiceID
    {
      get { return strServiceID; }
      set { strServiceID = value; }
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
    /// Refresh sets the identifiers and UserAltered to "0" and the change date to the
    /// culture-dependent short date of DateTime.MinValue. It does not assign strVersion_No.
    /// </summary>
    public void Refresh()
    {
      this.strSurchargeServiceID  = "0";
      this.strRateID              = "0";
      this.strServiceID           = "0";
      this.strDateAltered         = (new DateTime(1,1,1)).ToShortDateString();
      this.strUserAltered         = "0";
      this.strFormMode            = "0";
    }

  }
}
