/*
 * Holds the fields of an inventory item editing form as strings. These cover the meter and its
 * serial number, the transponder and frequency, the account, address and location, the disposition
 * and type identifiers, the dates, and the change stamp. The properties only pass values through,
 * with no checks. Refresh clears the form to defaults, which callers need to do before the getters
 * return non-null values, because no constructor sets the fields.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Inventory
{
  public class FormEditInventory
  {
    /// <summary>
    /// strModelID backs the MeterModelID property, so the field name and the property name differ.
    /// </summary>
    private string strAccountNo, strAddress, strAdjustmentNo, strDateInstalled, strDateRecieved,
                  strLocationNo, strMeterID, strName, strReadTypeID, strSerialNo, strFormMode, strStatus,
                  strTransponder, strFrequency, strInventoryItemTypeID, strLocationID, strDispositionID,
                  strItemNo, strModelID;
    /// <summary>
    /// These three change-tracking fields are declared apart from the rest, and Refresh assigns
    /// only strVersion_No of them.
    /// </summary>
    private string strDateAltered, strUserAltered, strVersion_No;

    public string UserAltered
    {
        get { return strUserAltered; }
        set { strUserAltered = value; }
    }
    public string DateAltered
    {
        get { return strDateAltered; }
        set { strDateAltered = value; }
    }

    public string ItemNo
    {
      get { return strItemNo; }
      set { strItemNo = value; }
    }
    public string InventoryItemTypeID
    {
      get { return strInventoryItemTypeID; }
      set { strInventoryItemTypeID = value; }
    }
    public string Status
    {
      get { return strStatus; }
      set { strStatus = value; }
    }
    public string AccountNo
    {
      get { return strAccountNo; }
      set { strAccountNo = value; }
    }
    public string Address
    {
      get { return strAddress; }
      set { strAddress = value; }
    }
    public string AdjustmentNo
    {
      get { return strAdjustmentNo; }
      set { strAdjustmentNo = value; }
    }
    public string DateInstalled
    {
      get { return strDateInstalled; }
      set { strDateInstalled = value; }
    }
    public string DateRecieved
    {
      get { return strDateRecieved; }
      set { strDateRecieved = value; }
    }
    public string LocationNo
    {
      get { return strLocationNo; }
      set { strLocationNo = value; }
    }
    /// <summary>
    /// Reads and writes strModelID. A search for "MeterModelID" among the fields will not find it.
    /// </summary>
    public string MeterModelID
    {
      get { return strModelID; }
      set { strModelID = value; }
    }
    public string MeterID
    {
      get { return strMeterID; }
      set { strMeterID = value; }
    }
    public string Name
    {
      get { return strName; }
      set { strName = value; }
    }
    public string ReadTypeID
    {
      get { return strReadTypeID; }
      set { strReadTypeID = value; }
    }
    public string SerialNo
    {
      get { return strSerialNo; }
      set { strSerialNo = value; }
    }
    public string FormMode
    {
      get { return strFormMode; }
      set { strFormMode = value; }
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
    public string LocationID
    {
      get { return strLocationID; }
      set { strLocationID = value; }
    }
    public string DispositionID
    {
      get { return strDispositionID; }
      set { strDispositionID = value; }
    }
    public string Version_No
    {
      get { return strVersion_No; }
      set { strVersion_No = value; }
    }

    /// <summary>
    /// Refresh assigns most fields a default. strModelID, strDateAltered and strUserAltered are not
    /// assigned here, so they keep whatever value they held before.
    /// </summary>
    public void Refresh()
    {
      this.strAccountNo = string.Empty;
      this.strAddress = string.Empty;
      // AdjustmentNo defaults to the decimal-looking text "0.0" rather than "0".
      this.strAdjustmentNo = "0.0";
        // Both dates default to the short date of 1 January 1900 in the current culture, for
        // example "1/1/1900" under en-US.
        this.strDateInstalled = (new DateTime(1900,01,01)).ToShortDateString();
        this.strDateRecieved = (new DateTime(1900, 01, 01)).ToShortDateString();
        this.strLocationNo = string.Empty;
      this.strMeterID = "0";
      this.strName = string.Empty;
      // ReadTypeID defaults to "2", unlike the other identifiers here, which default to "0".
      this.strReadTypeID = "2";
      this.strSerialNo = string.Empty;
      this.strFormMode = "0";
      // This goes through the MeterID setter, which writes the same strMeterID already set above,
      // so the field still ends up "0".
      this.MeterID = "0";
      this.strStatus = string.Empty;
      this.strTransponder = string.Empty;
      this.strFrequency = "0";
      this.strLocationID = "0";
      this.strDispositionID = "0";
      this.strInventoryItemTypeID = "0";
      this.strItemNo = "0";
      // Version_No defaults to an empty string, not "0".
      this.strVersion_No       = "";
    }

  }
}
