/*
 * Carries a rate phase link as strings: the link identifier, the rate and phase, a prorate flag,
 * and the change stamp and version. Only the IsProrate setter changes its input, and Refresh loads
 * defaults.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Rates
{
  public class FormRatePhase
  {
    private string strRatePhaseID, strRateID, strPhaseID,
      strIsProrate, strDateAltered,
      strUserAltered, strFormMode,strVersion_No;

    public string Version_No
    {
      get { return strVersion_No; }
      set { strVersion_No = value; }
    }

    public string RatePhaseID
    {
      get { return strRatePhaseID; }
      set { strRatePhaseID = value; }
    }
    public string RateID
    {
      get { return strRateID; }
      set { strRateID = value; }
    }
    public string PhaseID
    {
      get { return strPhaseID; }
      set { strPhaseID = value; }
    }
    public string IsProrate
    {
      get { return strIsProrate; }
      set 
      {
        // Null, empty or whitespace-only input becomes "false". Other text is kept as given, so "
        // true " keeps its spaces.
        if (value == null || value.Trim().Length == 0)
          strIsProrate = "false";
        else
          strIsProrate = value; 
      }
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
    /// Refresh does not assign strVersion_No, so Version_No keeps its prior value, which is null if
    /// it was never set.
    /// </summary>
    public void Refresh()
    {
      this.strRatePhaseID = "0";
      this.strRateID      = "0";
      this.strPhaseID     = "0";
      this.strIsProrate   = "false";
      this.strDateAltered = (new DateTime(1,1,1)).ToShortDateString();
      this.strUserAltered = "0";
      this.strFormMode    = "0";

    }

  }
}
