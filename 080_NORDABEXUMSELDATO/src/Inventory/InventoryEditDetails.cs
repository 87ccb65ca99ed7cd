/*
 * Holds the editable fields of one inventory item: identifying text, disposition and adjustment
 * values, read settings, transmitter details, installation and receipt dates, location and the
 * user of the last change. Every property wraps one private field without checks. Refresh gives
 * most fields a starting value. Unlike Inventory and MeterInventory, it uses 1 January 1900 for
 * dates and 1 for two IDs, so a refreshed object differs from a newly built one.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Inventory
{
    [Serializable()]
    public class InventoryEditDetails
    {
        #region Private fields
        private string strItemType;
        private string strSerialNo;
        private string strManufacturerNo;
        private int intDispositionID;
        private int intAdjustmentTypeID;
        /// <summary>
        /// dtRecieveDate backs ReceiveDate and dtDateRecieved backs DateRecieved. The two are
        /// independent, so setting one leaves the other as it was.
        /// </summary>
        private DateTime dtRecieveDate;
        private decimal decAdjustmentNo;
        private int intReadTypeID;
        private string strTransponder;
        private decimal decFrequency;
        private DateTime dtDateAltered;
        private int intUserID;
        private int intMeterID;
        private int intFormMode;
        private DateTime dtDateRecieved;
        private int intMeterModelID;
        private bool blnIsMeterOn;
        private DateTime dtDateInstalled;
        private int intLocationID;
        private int intTransmitterID;
        private int intTranModelID;

        #endregion

        #region Public Properties
        public DateTime DateRecieved
        {
            get { return dtDateRecieved; }
            set { dtDateRecieved = value; }
        }

        public int FormMode
        {
            get { return intFormMode; }
            set { intFormMode = value; }
        }

        public int MeterID
        {
            get { return intMeterID; }
            set { intMeterID = value; }
        }

        public string ItemType
        {
            get { return strItemType; }
            set { strItemType = value; }
        }

        public string SerialNo
        {
            get { return strSerialNo; }
            set { strSerialNo = value; }
        }

        public string ManufacturerNo
        {
            get { return strManufacturerNo; }
            set { strManufacturerNo = value; }
        }

        public int DispositionID
        {
            get { return intDispositionID; }
            set { intDispositionID = value; }
        }

        /// <summary>
        /// Exposes intAdjustmentTypeID under this exact spelling, which callers must use.
        /// </summary>
        public int AdjustementTypeID
        {
            get { return intAdjustmentTypeID; }
            set { intAdjustmentTypeID = value; }
        }

        public DateTime ReceiveDate
        {
            get { return dtRecieveDate; }
            set { dtRecieveDate = value; }
        }

        /// <summary>
        /// AdjustmentNo is decimal, so fractional values are stored exactly; Refresh sets it to
        /// 0.0m.
        /// </summary>
        public decimal AdjustmentNo
        {
            get { return decAdjustmentNo; }
            set { decAdjustmentNo = value; }
        }

        public int ReadTypeID
        {
            get { return intReadTypeID; }
            set { intReadTypeID = value; }
        }

        public string Transponder
        {
            get { return strTransponder; }
            set { strTransponder = value; }
        }

        public decimal Frequency
        {
            get { return decFrequency; }
            set { decFrequency = value; }
        }

        public DateTime DateAltered
        {
            get { return dtDateAltered; }
            set { dtDateAltered = value; }
        }

        public int UserID
        {
            get { return intUserID; }
            set { intUserID = value; }
        }
        public int MeterModelID
        {
            get { return intMeterModelID; }
            set { intMeterModelID = value; }
        }
        public bool IsMeterOn
        {
            get { return blnIsMeterOn; }
            set { blnIsMeterOn = value; }
        }
        public DateTime DateInstalled
        {
            get { return dtDateInstalled; }
            set { dtDateInstalled = value; }
        }
        public int LocationID
        {
            get { return intLocationID; }
            set { intLocationID= value; }
        }
        /// <summary>
        /// TransmitterID and TranModelID are separate ints, and Refresh zeroes both.
        /// </summary>
        public int TransmitterID
        {
            get { return intTransmitterID; }
            set { intTransmitterID = value; }
        }
        public int TranModelID
        {
            get { return intTranModelID; }
            set { intTranModelID = value; }
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Method to set all of the properties to an initial value
        /// </summary>
        public void Refresh()
        {
            // ItemType is text but resets to "0", not to empty text like SerialNo.
            strItemType = "0";
            strSerialNo = string.Empty;
            decAdjustmentNo = 0.0m;
            // Dates reset to 1 January 1900 rather than DateTime.MinValue. A test against
            // default(DateTime) therefore does not treat a refreshed date as unset, though it does
            // for a new instance.
            dtDateInstalled = new DateTime(1900, 1, 1);
            dtDateRecieved = new DateTime(1900, 1, 1);
            dtRecieveDate = new DateTime(1900,1,1);
            intMeterID = 0;
            // ReadTypeID and DispositionID reset to 1, while every other ID here resets to 0.
            intReadTypeID = 1;
            intFormMode = 0;
            intDispositionID = 1;
            intAdjustmentTypeID = 0;
            dtDateAltered = new DateTime(1900,1,1);
            strTransponder = string.Empty;
            decFrequency = 0.0m;
            intUserID = 0;
            intMeterModelID = 0;
            // IsMeterOn resets to false, matching a new instance.
            blnIsMeterOn = false;
            intLocationID=0;
            intTranModelID = 0;
            intTransmitterID = 0;

        }
        #endregion

    }
}
