/*
 * Holds one tax type as an integer key, a TaxType text and a form mode, with no date or user
 * fields. Refresh zeroes the numbers and sets the text to String.Empty, while a new instance has
 * the text as null.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class NordabexTaxType
    {
        private int intTaxTypeID = 0;
        private String strTaxType;
        private int intFormMode = 0;

        public int TaxTypeID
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
        public string TaxType
        {
            get
            {
                return strTaxType;
            }
            set
            {
                strTaxType = value;
            }
        }
        public int FormMode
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
        /// After this call TaxType is empty rather than null.
        /// </summary>
        public void Refresh()
        {
            intTaxTypeID = 0;
            strTaxType = String.Empty;
            intFormMode = 0;
        }

    }
}
