/*
 * Holds the usage settings of a rate form as strings. These cover the GL code and alternate
 * service, the calculation method, the stair-step and daily flags, the rounding direction,
 * increment and unit, the override and maximum cost, the prorate choice, and the change stamp. The
 * two flag setters turn blank input into "false", and the other properties store what they
 * receive. The constructor sets only ProrateID, so callers need Refresh to get the remaining
 * defaults.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Rates
{
  public class FormRateUsage
  {
    /// <summary>
    /// ProrateID is set through its property to "1", the same value Refresh gives it, so a new
    /// object and a refreshed one agree on it. Every other field stays null until Refresh.
    /// </summary>
    public FormRateUsage()
    {
      this.ProrateID = "1";
    }
    /// <summary>
    /// intRoundUsageDirectionID and intRoundUsageIncrementID are strings despite their prefix, and
    /// they back the RoundUsageDirectionID and RoundUsageIncrementID properties.
    /// </summary>
    private string strRateID, strSupplimentalRateID, strUsageGLCodeID,
      strAltServiceID, strUsageCalcMethodID, strIsStairStep, strIsDailyRate,
      strRateOverrideID, strUsageMaxCost, strDateAltered, strUserAltered,
      strFormMode,strVersion_No,
      intRoundUsageDirectionID,
      intRoundUsageIncrementID,
      strProrateID,
      strProrateDesc;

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
    public string SupplimentalRateID
    {
      get { return strSupplimentalRateID; }
      set { strSupplimentalRateID = value; }
    }
    public string UsageGLCodeID
    {
      get { return strUsageGLCodeID; }
      set { strUsageGLCodeID = value; }
    }
    public string AltServiceID
    {
      get { return strAltServiceID; }
      set { strAltServiceID = value; }
    }
    public string UsageCalcMethodID
    {
      get { return strUsageCalcMethodID; }
      set { strUsageCalcMethodID = value; }
    }
    /// <summary>
    /// The value is passed through as text, and Refresh sets it to "4".
    /// </summary>
    public string RoundUsageDirectionID
    {
      get { return intRoundUsageDirectionID; }
      set { intRoundUsageDirectionID = value; }
    }
    public string RoundUsageIncrementID
    {
      get { return intRoundUsageIncrementID; }
      set { intRoundUsageIncrementID = value; }
    }
    public string IsStairStep
    {
      get { return strIsStairStep; }
      set 
      {
        // Null, empty or whitespace-only input becomes "false". Any other text, such as "1", is
        // kept unchanged.
        if (value == null || value.Trim().Length == 0)
          strIsStairStep = "false";
        else
          strIsStairStep = value; 
      }
    }
    /// <summary>
    /// This is an auto-property, so unlike IsStairStep and IsDailyRate it stores null or blank
    /// input as given. Refresh sets it to "false".
    /// </summary>
    public string RoundToNearUnit { get; set; }
    public string IsDailyRate
    {
      get { return strIsDailyRate; }
      set 
      { 
        // The same rule as IsStairStep applies: blank or null gives "false", and other text is
        // stored verbatim.
        if (value == null || value.Trim().Length == 0)
          strIsDailyRate = "false";
        else
          strIsDailyRate = value; 
      }
    }
    public string RateOverrideID
    {
      get { return strRateOverrideID; }
      set { strRateOverrideID = value; }
    }
    public string UsageMaxCost
    {
      get { return strUsageMaxCost; }
      set { strUsageMaxCost = value; }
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
    public string ProrateID
    {
      get { return strProrateID; }
      set { strProrateID = value; }
    }
    public string ProrateDesc
    {
      get { return strProrateDesc; }
      set { strProrateDesc = value; }
    }
    /// <summary>
    /// Refresh does not assign strVersion_No or strProrateDesc, so Version_No and ProrateDesc keep
    /// their previous values.
    /// </summary>
    public void Refresh()
    {
      this.strRateID              = "0";
      this.strSupplimentalRateID  = "0";
      this.strUsageGLCodeID       = "0";
      this.strAltServiceID        = "0";
      this.strUsageCalcMethodID   = "0";
      this.strIsStairStep         = "false";
      this.strIsDailyRate         = "false";
      this.strRateOverrideID      = "0";
      // The maximum cost defaults to the text "0.0".
      this.strUsageMaxCost        = "0.0";
      this.strDateAltered         = (new DateTime(1,1,1)).ToShortDateString();
      this.strUserAltered         = "0";
      this.strFormMode            = "0";
      // The rounding direction and increment default to "4" and "1", not the "0" used for the
      // other identifiers.
      this.intRoundUsageDirectionID = "4";
      this.intRoundUsageIncrementID = "1";
      // RoundToNearUnit is written through its auto-property, because it has no named backing
      // field.
      this.RoundToNearUnit = "false";
      this.strProrateID            = "1";
    }

  }
}
