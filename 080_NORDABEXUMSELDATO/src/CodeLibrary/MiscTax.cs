/*
 * Holds one row tying a misc code to a tax and a tax type, with its own key, an alteration date,
 * the altering user and a form mode, all as plain fields behind pass-through properties. Every
 * field has an initializer, and Refresh writes back those same values, so a reset instance matches
 * a new one field for field.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class MiscTax
    {
        private int intMiscTaxID = 0;
        private int intMiscCodeID = 0;
        private int intTaxID = 0;
        private int intTaxTypeID = 0;
        /// <summary>
        /// DateTime(1, 1, 1) equals DateTime.MinValue, the same value that Refresh restores.
        /// </summary>
        private DateTime dtDateAltered = new DateTime(1, 1, 1);
        private int intUserAltered = 0;
        private int intFormMode = 0;
        

        public Int32 MiscTaxID
        {
            get
            {
                return intMiscTaxID;
            }
            set
            {
                intMiscTaxID = value;
            }
        }
        public Int32 MiscCodeID
        {
            get
            {
                return intMiscCodeID;
            }
            set
            {
                intMiscCodeID = value;
            }
        }
        public Int32 TaxID
        {
            get
            {
                return intTaxID;
            }
            set
            {
                intTaxID = value;
            }
        }
        public Int32 TaxTypeID
        {
            get
            {
                return intTaxTypeID;
            }
            set
            {
                intTaxTypeID = value;
            }
        }
        public DateTime DateAltered
        {
            get
            {
                return dtDateAltered;
            }
            set
            {
                dtDateAltered = value;
            }
        }
        public Int32 UserAltered
        {
            get
            {
                return intUserAltered;
            }
            set
            {
                intUserAltered = value;
            }
        }
        public Int32 FormMode
        {
            get
            {
                return intFormMode;
            }
            set
            {
                intFormMode = value;
            }
        }
        /// <summary>
        /// Zeroes every key so the instance can be reused. Zero is also the value of a key that was
        /// never assigned, so the two cases cannot be told apart afterwards.
        /// </summary>
        public void Refresh()
        {
            intMiscTaxID = 0;
            intMiscCodeID = 0;
            intTaxID = 0;
            intTaxTypeID = 0;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
}
