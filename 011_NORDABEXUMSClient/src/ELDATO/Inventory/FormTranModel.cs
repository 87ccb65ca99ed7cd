/*
 * Carries a transmitter model record as strings. This covers the model identifier, number and
 * name, the manufacturer identifier and name, the service, and the change stamp and version. The
 * properties only pass values through, and Refresh loads the blank defaults.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Inventory
{
  public class FormTranModel
  {
    /// <summary>
    /// No constructor sets these fields, so all of them are null before Refresh or a setter runs.
    /// </summary>
    private string strTranModelID, strManufacturerID,
    strTranModelNo, strTranModel, strDateAltered, 
    strUserAltered, strFormMode,strManufacturer,strServiceID,strVersion_No;
    public string TranModelID
    {
      get { return strTranModelID; }
      set { strTranModelID = value; }
    }
    public string ServiceID
    {
      get { return strServiceID; }
      set { strServiceID = value; }
    }
    public string Manufacturer
    {
      get { return strManufacturer; }
      set { strManufacturer = value; }
    }
    public string FormMode
    {
      get { return strFormMode; }
      set { strFormMode = value; }
    }
    public string ManufacturerID
    {
      get { return strManufacturerID; }
      set { strManufacturerID = value; }
    }
    public string TranModelNo
    {
      get { return strTranModelNo; }
      set { strTranModelNo = value; }
    }
    public string TranModel
    {
      get { return strTranModel; }
      set { strTranModel = value; }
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
    public string Version_No
    {
      get { return strVersion_No; }
      set { strVersion_No = value; }
    }

    public void Refresh()
    {
      // ServiceID, FormMode and Manufacturer are reset through their properties and the rest
      // through the fields. Since those setters only assign, both routes give the same result.
      this.ServiceID      = "0";
      this.strTranModelID     = "0"; 
      this.strManufacturerID  = "0";
      this.strTranModelNo     = string.Empty;
      this.strTranModel       = string.Empty;
      // The change date defaults to the short date of 1 January 1900 in the current culture, for
      // example "1/1/1900" under en-US.
      this.strDateAltered     = (new DateTime(1900,01,01)).ToShortDateString();
      this.strUserAltered     = "0";
      this.FormMode           = "0";
      this.Manufacturer       = string.Empty;
      this.strVersion_No      = "";
    }

  }
}
