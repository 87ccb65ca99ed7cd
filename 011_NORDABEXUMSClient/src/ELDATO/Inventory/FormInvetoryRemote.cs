/*
 * Holds the fields of a remote inventory form as strings. These are the meter and model, the
 * service, serial and adjustment numbers, the disposition, the received date, whether the meter is
 * on, the item type, the read type, and the change stamp. Only the IsMeterOn setter changes its
 * input. The other properties pass values straight through, and Refresh loads defaults.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Inventory
{
  public class FormInvetoryRemote 
  {
    /// <summary>
    /// stri_Mode backs the FormMode property.
    /// </summary>
    private string stri_Mode,strMeterID,strMeterModelID,strServiceID,strSerialNo,
      strAdjustmentNo,strDispositionID, strDateRecieved,strIsMeterOn,
      strInventoryItemTypeID, strReadTypeID, strDateAltered, strUserAltered,
      strVersion_No;

    public string InventoryItemTypeID
    {
      get { return strInventoryItemTypeID; }
      set { strInventoryItemTypeID = value; }
    }
    public string FormMode
    {
      get { return stri_Mode; }
      set { stri_Mode = value; }
    }
    public string MeterID
    {
      get { return strMeterID; }
      set { strMeterID = value; }
    }
    public string MeterModelID
    {
      get { return strMeterModelID; }
      set { strMeterModelID = value; }
    }
    public string ServiceID
    {
      get { return strServiceID; }
      set { strServiceID = value; }
    }
    public string SerialNo
    {
      get { return strSerialNo; }
      set { strSerialNo = value; }
    }
    public string AdjustmentNo
    {
      get { return strAdjustmentNo; }
      set { strAdjustmentNo = value; }
    }
    public string DispositionID
    {
      get { return strDispositionID; }
      set { strDispositionID = value; }
    }
    public string DateRecieved
    {
      get { return strDateRecieved; }
      set { strDateRecieved = value; }
    }
    public string IsMeterOn
    {
      get { return strIsMeterOn; }
      set 
      { 
        // Null, empty or whitespace-only input is stored as "false". Any other text, for example
        // "True" or "1", is kept verbatim and untrimmed, so the getter may return values other
        // than "true" and "false".
        if (value == null || value.Trim().Length == 0)
          strIsMeterOn = "false";
        else
          strIsMeterOn = value; 
      }
    }
    public string ReadTypeID
    {
      get { return strReadTypeID; }
      set { strReadTypeID = value; }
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
    /// The constructor sets nothing, so every field, including strIsMeterOn, is null until its
    /// setter or Refresh runs.
    /// </summary>
    public FormInvetoryRemote()
    {
    }
    /// <summary>
    /// Refresh writes the fields directly and does not assign stri_Mode, so FormMode keeps its
    /// previous value.
    /// </summary>
    public void Refresh()
    {
      this.strMeterID       = "0"; 
      this.strMeterModelID  = "0";
      this.strServiceID     = "0";
      this.strSerialNo      = string.Empty;
      this.strAdjustmentNo  = "0.0";
      this.strDispositionID = "0";
      // Both dates default to the culture-dependent short date of DateTime.MinValue, for example
      // "1/1/0001" under en-US.
      this.strDateRecieved  = (new DateTime(1,1,1)).ToShortDateString();
      this.strIsMeterOn     = "false";
      this.strInventoryItemTypeID = "0";
      this.strReadTypeID    = "0";
      this.strDateAltered   = (new DateTime(1,1,1)).ToShortDateString();
      this.strUserAltered   = "0";
      this.strVersion_No    = "";
    }

  }
}
