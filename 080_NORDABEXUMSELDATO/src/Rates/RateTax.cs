/*
 * Holds one RateTax record linking a rate ID and a tax ID, with a byte tax type, version text, and
 * the date and user of the last change. Properties read and write private fields directly. Refresh
 * sets each numeric field to 0 and DateAltered to DateTime.MinValue.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Rates
{    
    [Serializable()]
    public class RateTax
    {
        private string strVersion_No;
        public string Version_No
        {
            get { return strVersion_No; }
            set { strVersion_No = value; }
        }

        #region Properties
        public int RateTaxID
        {
            get { return intRateTaxID; }
            set { intRateTaxID = value; }
        }

        public int RateID
        {
            get { return intRateID; }
            set { intRateID = value; }
        }

        public int TaxID
        {
            get { return intTaxID; }
            set { intTaxID = value; }
        }

        /// <summary>
        /// TaxTypeID is a byte, so it holds only 0 through 255, and an int value needs an explicit
        /// cast.
        /// </summary>
        public byte TaxTypeID
        {
            get { return bytTaxTypeID; }
            set { bytTaxTypeID = value; }
        }

        public DateTime DateAltered
        {
            get { return dtDateAltered; }
            set { dtDateAltered = value; }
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
        #endregion

        #region private fields
        private int intRateTaxID;
        private int intRateID;
        private int intTaxID;
        private byte bytTaxTypeID;
        private DateTime dtDateAltered;
        private int intUserAltered;
        private int intFormMode;
        #endregion

        #region Constructor
        /// <summary>
        /// Fields start at their type defaults, the same values Refresh assigns, so Refresh changes
        /// only a reused instance.
        /// </summary>
        public RateTax()
        { }
        #endregion

        #region Refresh
        /// <summary>
        /// Method to set all of the properties to an initial value
        /// </summary>
        public void Refresh()
        {
            intRateTaxID        = 0;
            intRateID           = 0;
            intTaxID            = 0;
            // Assigning the constant 0 to a byte field needs no cast because it fits the range.
            bytTaxTypeID        = 0;            
            dtDateAltered    = new DateTime(1,1,1);
            intUserAltered      = 0;
            intFormMode         = 0;
        }
        #endregion

    }
}
