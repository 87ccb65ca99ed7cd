/*
 * Holds one tax entry as strings: tax ID, company ID, tax code, GL code ID, tax type ID, the tax
 * value, a maximum tax, an active flag, and alteration date, user and form mode. The IsActive
 * setter turns blank input into "false"; the other setters store text as given. Refresh resets all
 * eleven fields.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormTax
    {
        #region Global 

        /// <summary>
        /// A new instance holds null in every field, because nothing is initialized until Refresh
        /// or a setter runs.
        /// </summary>
        private string strTaxID;
        private string strCompanyID;
        private string strTaxCode;
        /// <summary>
        /// GLCodeID shares its name with FormNordabexGLCode's key; no lookup or check is made here.
        /// </summary>
        private string strGLCodeID;
        private string strTaxTypeID;
        /// <summary>
        /// Tax resets to empty text while MaxTax resets to "0.0", so after Refresh the first is
        /// blank and the second reads as zero.
        /// </summary>
        private string strTax;
        private string strMaxTax;
        private string strIsActive;
        private string strDateAltered;
        private string strUserAltered;

        private string strFormMode;
        #endregion 

        #region Properties -----

        public string TaxID
        {
            get
            {
                return strTaxID;
            }
            set
            {
                strTaxID = value;
            }
        }

        public string CompanyID
        {
            get
            {
                return strCompanyID;
            }
            set
            {
                strCompanyID = value;
            }
        }

        public string TaxCode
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

        public string GLCodeID
        {
            get
            {
                return strGLCodeID;
            }
            set
            {
                strGLCodeID = value;
            }
        }

        public string TaxTypeID
        {
            get
            {
                return strTaxTypeID;
            }
            set
            {
                strTaxTypeID = value;
            }
        }

        public string Tax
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

        public string MaxTax
        {
            get
            {
                return strMaxTax;
            }
            set
            {
                strMaxTax = value;
            }
        }

        public string IsActive
        {
            get
            {
                return strIsActive;
            }
            set
            {
                // Null, empty or whitespace-only input stores "false"; other values such as "True"
                // are kept untrimmed.
                if (value == null || value.Trim().Length == 0)
                {
                    strIsActive = "false";
                }
                else
                {
                    strIsActive = value;
                }
            }
        }

        public string DateAltered
        {
            get
            {
                return strDateAltered;
            }
            set
            {
                strDateAltered = value;
            }
        }

        public string UserAltered
        {
            get
            {
                return strUserAltered;
            }
            set
            {
                strUserAltered = value;
            }
        }

        public string FormMode
        {
            get
            {
                return strFormMode;
            }
            set
            {
                strFormMode = value;
            }
        }

        #endregion 

        public void Refresh()
        {
            // IDs, user and mode reset to "0"; the code and text become empty strings.
            strTaxID = "0";
            strCompanyID = "0";
            strTaxCode = string.Empty;
            strGLCodeID = "0";
            strTaxTypeID = "0";
            strTax = string.Empty;
            strMaxTax = "0.0";
            // Written directly as "false", the same result the setter gives for blank input.
            strIsActive = "false";
            // DateTime.MinValue formatted as a short date, for example "1/1/0001" under en-US.
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";

            strFormMode = "0";
        }
    }
}
