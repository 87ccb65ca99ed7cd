/*
 * Holds one row of a meter inventory listing: account number, name, address, location number and
 * ID, status, serial, transponder and frequency, plus dates and read type. Each property is a
 * plain accessor over one private field. Refresh fills the fields it assigns with empty text, zero
 * or DateTime.MinValue. A refreshed object thus looks like a new one, except that the strings it
 * assigns become empty rather than null.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Inventory
{
    [Serializable()]
    public class MeterInventory
    {
        #region Private fields
        private string strAccountNo;
        private string strAddress;
        private decimal decAdjustmentNo;
        private DateTime dtDateInstalled;
        private DateTime dtDateRecieved;
        private string strLocationNo;
        private int intMeterID;
        private string strName;
        private int intReadTypeID;
        private string strSerialNo;
        private int intFormMode;
        private string strStatus;
        private string strItemType;
        private string strTransponder;
        private decimal decFrequency;
        private int intLocationID;
        private int intDispositionID;
        #endregion

        #region Public Properties


        public string ItemType
        {
            get { return strItemType; }
            set { strItemType = value; }
        }
        
        /// <summary>
        /// Status is free text; this class checks it against no set of allowed values.
        /// </summary>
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

        /// <summary>
        /// AdjustmentNo and Frequency are decimal, kept exact in base ten; Refresh sets both to
        /// 0.0m.
        /// </summary>
        public decimal AdjustmentNo
        {
            get { return decAdjustmentNo; }
            set { decAdjustmentNo = value; }
        }

        public DateTime DateInstalled
        {
            get { return dtDateInstalled; }
            set { dtDateInstalled = value; }
        }

        public DateTime DateRecieved
        {
            get { return dtDateRecieved; }
            set { dtDateRecieved = value; }
        }

        /// <summary>
        /// LocationNo is text and LocationID is a number, stored apart, and nothing here keeps the
        /// two in step.
        /// </summary>
        public string LocationNo
        {
            get { return strLocationNo; }
            set { strLocationNo = value; }
        }

        public int MeterID
        {
            get { return intMeterID; }
            set { intMeterID = value; }
        }

        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        public int ReadTypeID
        {
            get { return intReadTypeID; }
            set { intReadTypeID = value; }
        }

        public string SerialNo
        {
            get { return strSerialNo; }
            set { strSerialNo = value; }
        }

        public int FormMode
        {
            get { return intFormMode; }
            set { intFormMode = value; }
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

        public int LocationID
        {
            get { return intLocationID; }
            set { intLocationID = value; }
        }

        public int DispositionID
        {
            get { return intDispositionID; }
            set { intDispositionID = value; }
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Method to set all of the properties to an initial value
        /// </summary>
        public void Refresh()
        {
            strAccountNo = string.Empty;
            strAddress = string.Empty;
            decAdjustmentNo = 0.0m;
            // DateTime(1, 1, 1) is DateTime.MinValue, whereas InventoryEditDetails.Refresh uses 1
            // January 1900. Code moving values between the two classes must not assume the same
            // empty-date marker.
            dtDateInstalled = new DateTime(1, 1, 1);
            dtDateRecieved = new DateTime(1, 1, 1);
            strLocationNo = string.Empty;
            intMeterID = 0;
            strName = string.Empty;
            // ReadTypeID and DispositionID reset to 0 here but to 1 in
            // InventoryEditDetails.Refresh.
            intReadTypeID = 0;
            strSerialNo = string.Empty;
            intFormMode = 0;
            strStatus = string.Empty;
            strTransponder = string.Empty;
            decFrequency =0.0m;
            intLocationID = 0;
            intDispositionID = 0;
        }
        #endregion
    }
}
