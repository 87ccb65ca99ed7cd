/*
 * Carries one inventory item: manufacturer, model and serial text, numeric IDs for meter, model,
 * manufacturer, service, read type and measure unit, and reading settings such as dials, decimals,
 * multiplier and a reset flag. Every property reads and writes one private field with no checks,
 * and Refresh assigns a starting value to each field it lists. Until Refresh or a setter changes
 * them, strings start as null, numbers at zero and DateAltered at DateTime.MinValue.
 * [Serializable] lets the runtime serializer copy private fields by name, so renaming a field
 * changes the serialized form.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Inventory
{
    [Serializable()]
    public class Inventory
    {
        #region Private fields
        private string strItemType;
        private string strManufacture;
        private string strModelNo;
        private int intUserAltered;
        private string strMeterModel;
        private int intApertureID;
        private int intFormMode;
        /// <summary>
        /// decimal keeps the multiplier exact in base ten. Refresh stores 0.0m, which keeps one
        /// decimal place and prints as "0.0".
        /// </summary>
        private decimal decMeterMultiplier;
        private int intMeasureUnitID;
        private int intMeterDials;
        private int intReadTypeID;
        private int intMeterDecimals;
        private bool blnMeterReset;
        private DateTime dtDateAltered;
        private int intUserID;
        /// <summary>
        /// Holds an int; AssemblyType exposes it as a number, and Refresh sets it to 0.
        /// </summary>
        private int strAssemblyType;
        private int intMeterID;
        private int intMeterModelID;
        private int intManufacturerID;
        private string strSerialNo;
        private string strManufacturerNo;
        private int intAdjustmentTypeID;
        private int intServiceID;
        #endregion

        #region Public Properties

        public int AdjustmentTypeID
        {
            get { return intAdjustmentTypeID; }
            set { intAdjustmentTypeID = value; }
        }

        /// <summary>
        /// SerialNo and ManufacturerNo are independent strings, and nothing here links or checks
        /// them.
        /// </summary>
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


        public int UserAltered
        {
            get { return intUserAltered; }
            set { intUserAltered = value; }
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

        public int MeterModelID
        {
            get { return intMeterModelID; }
            set { intMeterModelID = value; }
        }

        public int ManufacturerID
        {
            get { return intManufacturerID; }
            set { intManufacturerID = value; }
        }

        public string ItemType
        {
            get { return strItemType; }
            set { strItemType = value; }
        }

        /// <summary>
        /// Backed by strManufacture. ManufacturerID and ManufacturerNo are separate fields that
        /// this property never reads or writes.
        /// </summary>
        public string Manufacturer
        {
            get { return strManufacture; }
            set { strManufacture = value; }
        }

        public string ModelNo
        {
            get { return strModelNo; }
            set { strModelNo = value; }
        }

        public string MeterModel
        {
            get { return strMeterModel; }
            set { strMeterModel = value; }
        }

        public int ApertureID
        {
            get { return intApertureID; }
            set { intApertureID = value; }
        }

        public decimal MeterMultiplier
        {
            get { return decMeterMultiplier; }
            set { decMeterMultiplier = value; }
        }

        public int MeasureUnitID
        {
            get { return intMeasureUnitID; }
            set { intMeasureUnitID = value; }
        }

        public int MeterDials
        {
            get { return intMeterDials; }
            set { intMeterDials = value; }
        }

        public int ReadTypeID
        {
            get { return intReadTypeID; }
            set { intReadTypeID = value; }
        }

        public int MeterDecimals
        {
            get { return intMeterDecimals; }
            set { intMeterDecimals = value; }
        }

        public bool MeterReset
        {
            get { return blnMeterReset; }
            set { blnMeterReset = value; }
        }

        public DateTime DateAltered
        {
            get { return dtDateAltered; }
            set { dtDateAltered = value; }
        }

        /// <summary>
        /// UserID and UserAltered are two separate int fields; setting one leaves the other
        /// unchanged.
        /// </summary>
        public int UserID
        {
            get { return intUserID; }
            set { intUserID = value; }
        }

        public int AssemblyType
        {
            get { return strAssemblyType; }
            set { strAssemblyType = value; }
        }

        public int ServiceID
        {
            get { return intServiceID; }
            set { intServiceID = value; }
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Method to set all of the properties to an initial value
        /// </summary>
        public void Refresh()
        {
            // The string fields assigned here reset to empty text instead of null, so after
            // Refresh callers can read their Length without a null check.
            strItemType = string.Empty;
            strManufacture = string.Empty;
            strModelNo = string.Empty;
            intUserAltered = 0;
            strMeterModel = string.Empty;
            intApertureID = 0;
            intFormMode = 0;
            decMeterMultiplier = 0.0m;
            intMeasureUnitID = 0;
            intMeterDials = 0;
            intReadTypeID = 0;
            intMeterDecimals = 0;
            // MeterReset, like the numeric fields, resets to the same value a new instance starts
            // with.
            blnMeterReset = false;
            // new DateTime(1, 1, 1) equals DateTime.MinValue, the default a fresh instance already
            // holds.
            dtDateAltered = new DateTime(1, 1, 1);
            intUserID = 0;
            strAssemblyType = 0;
            intMeterID = 0;
            intMeterModelID = 0;
            intManufacturerID = 0;
            strSerialNo = string.Empty;
            intAdjustmentTypeID = 0;
            intServiceID = 0;
        }
        #endregion

    }
}
