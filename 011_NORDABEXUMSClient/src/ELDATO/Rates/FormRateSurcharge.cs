/*
 * Carries a rate surcharge record as strings. This covers the rate, the rate and surcharge CCM
 * identifiers, the base GL code, the percent and cost, the application condition, the usage
 * threshold, and the change stamp and version. The properties store values as given, with no
 * parsing. Refresh loads numeric defaults so a cleared form reads as zero.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Rates
{
  public class FormRateSurcharge
  {
    /// <summary>
    /// No constructor sets these fields, so each one is null until a setter or Refresh runs.
    /// </summary>
    private string strRateID, strRateCCMID, strSurchargeCCMID, 
                   strBaseGLCodeID, strRatePercent, strRateCost,
      strApplicationConditionID, strUsageExceeded, strDateAltered, strUserAltered, strFormMode,strVersion_No;

    public string Version_No
    {
      get { return strVersion_No; }
      set { strVersion_No = value; }
    }
    public string RateID
    {
      get { return strRateID; }
      set { strRateID = value; }
    }
    public string RateCCMID
    {
      get { return strRateCCMID; }
      set { strRateCCMID = value; }
    }
    public string SurchargeCCMID
    {
      get { return strSurchargeCCMID; }
      set { strSurchargeCCMID = value; }
    }
    public string BaseGLCodeID
    {
      get { return strBaseGLCodeID; }
      set { strBaseGLCodeID = value; }
    }
    /// <summary>
    /// RatePercent and RateCost are text, so a value such as "12.5" is stored unparsed, and a
    /// non-numeric string is kept as well.
    /// </summary>
    public string RatePercent
    {
      get { return strRatePercent; }
      set { strRatePercent = value; }
    }
    public string RateCost
    {
      get { return strRateCost; }
      set { strRateCost = value; }
    }
    public string ApplicationConditionID
    {
      get { return strApplicationConditionID; }
      set { strApplicationConditionID = value; }
    }
    /// <summary>
    /// UsageExceeded is text like the money fields and defaults to "0.0" on Refresh.
    /// </summary>
    public string UsageExceeded
    {
      get { return strUsageExceeded; }
      set { strUsageExceeded = value; }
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
    /// Version_No is not reset here, so it keeps whatever the last record set.
    /// </summary>
    public void Refresh()
    {
      // Identifier fields become "0".
      this.strRateID                = "0";
      this.strRateCCMID             = "0";
      this.strSurchargeCCMID        = "0";
      this.strBaseGLCodeID          = "0";
      // Percent, cost and usage threshold default to the text "0.0", so callers parsing them get
      // zero, not an empty string.
      this.strRatePercent           = "0.0";
      this.strRateCost              = "0.0";
      this.strApplicationConditionID = "0";
      this.strUsageExceeded         = "0.0";
      this.strDateAltered           = (new DateTime(1,1,1)).ToShortDateString();
      this.strUserAltered           = "0";
      this.strFormMode              = "0";
    }

  }
}
