/*
 * Holds a rate tax link as strings: the link identifier, the rate, the tax and tax type, and the
 * change stamp and version. The properties only pass values through, and Refresh restores the
 * defaults.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Rates
{
  public class FormRateTax
  {
    /// <summary>
    /// Each field is null until assigned, because no constructor sets them.
    /// </summary>
    private string strRateTaxID, strRateID, strTaxID, strTaxTypeID,
      strDateAltered, strUserAltered, strFormMode,strVersion_No;

    public string Version_No
    {
      get { return strVersion_No; }
      set { strVersion_No = value; }
    }

    public string RateTaxID
    {
      get { return strRateTaxID; }
      set { strRateTaxID = value; }
    }
    public string RateID
    {
      get { return strRateID; }
      set { strRateID = value; }
    }
    public string TaxID
    {
      get { return strTaxID; }
      set { strTaxID = value; }
    }
    public string TaxTypeID
    {
      get { return strTaxTypeID; }
      set { strTaxTypeID = value; }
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
    /// Refresh sets the identifiers to "0" and the change date to the culture-dependent short date
    /// of DateTime.MinValue. It does not assign strVersion_No.
    /// </summary>
    public void Refresh()
    {
      this.strRateTaxID     = "0";
      this.strRateID        = "0";
      this.strTaxID         = "0";
      this.strTaxTypeID     = "0";
      this.strDateAltered   = (new DateTime(1,1,1)).ToShortDateString();
      this.strUserAltered   = "0";
      this.strFormMode      = "0";
    }

  }
}
