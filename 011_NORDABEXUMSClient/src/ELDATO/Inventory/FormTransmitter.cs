/*
 * Holds the fields of a transmitter form as strings. These cover the transmitter, service and
 * model identifiers, the serial number, transponder and frequency, the received and installed
 * dates, the disposition, the location and item type, and the change stamp and version. No
 * property checks its value, so any string, including null, is stored as given. Refresh sets the
 * defaults a new or cleared form starts from.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Inventory
{
  public class FormTransmitter
  {
    /// <summary>
    /// The fields have no initialisers or constructor, so each stays null until it is set or
    /// Refresh runs.
    /// </summary>
    private string strTransmitterID, strServiceID, strTranModelID,
      strSerialNo, strTransponder, strFrequency, strDateRecieved, 
      strDispositionID, strDateAltered, strUserAltered,
      strFormMode,strInventoryItemTypeID,strDateInstalled,
      strLocationID,strVersion_No;

    public string DateInstalled
    {
      get { return strDateInstalled; }
      set { strDateInstalled = value; }
    }
    public string LocationID
    {
      get { return strLocationID; }
      set { strLocationID = value; }
    }
    public string InventoryItemTypeID
    {
      get { return strInventoryItemTypeID; }
      set { strInventoryItemTypeID = value; }
    }
    public string FormMode
    {
      get { return strFormMode; }
      set { strFormMode = value; }
    }
    public string TransmitterID
    {
      get { return strTransmitterID; }
      set { strTransmitterID = value; }
    }
    public string ServiceID
    {
      get { return strServiceID; }
      set { strServiceID = value; }
    }
    public string TranModelID
    {
      get { return strTranModelID; }
      set { strTranModelID = value; }
    }
    public string SerialNo
    {
      get { return strSerialNo; }
      set { strSerialNo = value; }
    }
    public string Transponder
    {
      get { return strTransponder; }
      set { strTransponder = value; }
    }
    public string Frequency
    {
      get { return strFrequency; }
      set { strFrequency = value; }
    }
    public string DateRecieved
    {
      get { return strDateRecieved; }
      set { strDateRecieved = value; }
    }
    public string DispositionID
    {
      get { return strDispositionID; }
      set { strDispositionID = value; }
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

    /// <summary>
    /// Refresh assigns every field listed above, so after it runs none of the getters return null.
    /// </summary>
    public void Refresh()
    {
      this.strTransmitterID      = "0";
      this.strServiceID          = "0";
      this.strTranModelID        = "0";
      this.strSerialNo           = string.Empty;
      this.strTransponder        = string.Empty;
      this.strFrequency          = "0";
      // All three dates default to the short date of 1 January 1900 in the current culture, for
      // example "1/1/1900" under en-US.
      this.strDateRecieved       = (new DateTime(1900,01,01)).ToShortDateString();
      this.strDispositionID      = "0";
      this.strDateAltered        = (new DateTime(1900,01,01)).ToShortDateString();
      this.strUserAltered        = "0";
      this.strFormMode           = "0";
      // This goes through the InventoryItemTypeID setter, which only assigns
      // strInventoryItemTypeID, so the effect matches a direct field write.
      this.InventoryItemTypeID   = "0";
      this.strDateInstalled      = (new DateTime(1900,01,01)).ToShortDateString();
      this.strLocationID         = "0";
      // Version_No defaults to an empty string, unlike the identifier fields, which default to
      // "0".
      this.strVersion_No         = "";
    }

  }
}
