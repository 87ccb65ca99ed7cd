/*
 * Holds one tax record: a tax key, a company key, a TaxCode text, GL code and tax type keys, a Tax
 * text, a decimal MaxTax, an active flag, the alteration date, the altering user and a form mode.
 * The properties pass values through without range checks, so MaxTax accepts zero or negative
 * values. Refresh sets strings to String.Empty, numbers to zero, the flag to false and the date to
 * DateTime(1, 1, 1). That matches a new instance except for the strings and the scale of MaxTax.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class NordabexTax
    {
        private int intTaxID = 0;
        private int intCompanyID = 0;
        private String strTaxCode;
        private int intGLCodeID = 0;
        /// <summary>
        /// This shares its name and type with MiscTax.TaxTypeID and NordabexTaxType.TaxTypeID, so
        /// the three records can be matched on this value.
        /// </summary>
        private int intTaxTypeID = 0;
        private String strTax;
        /// <summary>
        /// This starts at 0m with no initializer. Refresh sets 0.0m, which is equal in value but
        /// formats as "0.0" instead of "0".
        /// </summary>
        private decimal decMaxTax;
        /// <summary>
        /// Declared with the bool keyword, which is the same type as the Boolean used by its
        /// property.
        /// </summary>
        private bool blnIsActive = false;
        private DateTime dtDateAltered = new DateTime(1, 1, 1);
        private int intUserAltered = 0;
        private int intFormMode = 0;
        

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

        public Int32 CompanyID
        {
            get
            {
                return intCompanyID;
            }
            set
            {
                intCompanyID = value;
            }
        }


        public String TaxCode
        {
            get
            {
                return strTaxCode;
            }
            set
            {
                strTaxCode = value;
            }
        }

        public Int32 GLCodeID
        {
            get
            {
                return intGLCodeID;
            }
            set
            {
                intGLCodeID = value;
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

        public String Tax
        {
            get
            {
                return strTax;
            }
            set
            {
                strTax = value;
            }
        }

        public decimal MaxTax
        {
            get
            {
                return decMaxTax;
            }
            set
            {
                decMaxTax = value;
            }
        }
        public Boolean IsActive
        {
            get
            {
                return blnIsActive;
            }
            set
            {
                blnIsActive = value;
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
        public void Refresh()
        {
            intTaxID = 0;
            intCompanyID = 0;
            strTaxCode = String.Empty;
            intGLCodeID = 0;
            intTaxTypeID = 0;
            strTax = String.Empty;
            decMaxTax = 0.0m;
            blnIsActive = false;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
}
