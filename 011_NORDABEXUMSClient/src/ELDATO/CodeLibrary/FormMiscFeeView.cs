/*
 * Carries a flat set of values as strings: codes and names, their matching IDs, a cost, and audit
 * and mode fields. Every property reads and writes its field directly, except IsActive, which
 * turns a null or blank input into "false". Fields are null on a new instance until they are set
 * or Refresh assigns defaults.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormMiscFeeView
    {
        string strDateAltered;
        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        string strGLCode;
        public string GLCode
        {
            get { return strGLCode; }
            set { strGLCode = value; }
        }

        string strGLCodeID;
        public string GLCodeID
        {
            get { return strGLCodeID; }
            set { strGLCodeID = value; }
        }

        /// <summary>
        /// Once the IsActive setter or Refresh has run, this field never holds null or blank text.
        /// </summary>
        string strIsActive;

        public string IsActive
        {
            get { return strIsActive; }
            set
            {
                // For example, null, "" and "  " are all stored as "false", while "0" or "Yes" are
                // stored unchanged.
                if (value == null || value.Trim().Length == 0)
                {
                    strIsActive = "false";
                    return;
                }

                strIsActive = value;
            }
        }

        string strMisc;
        public string Misc
        {
            get { return strMisc; }
            set { strMisc = value; }
        }

        string strMiscCode;
        public string MiscCode
        {
            get { return strMiscCode; }
            set { strMiscCode = value; }
        }

        string strMiscCodeID;
        public string MiscCodeID
        {
            get { return strMiscCodeID; }
            set { strMiscCodeID = value; }
        }

        /// <summary>
        /// The cost is kept as text. No numeric check happens here, so any parsing and its failures
        /// belong to whoever reads MiscCost.
        /// </summary>
        string strMiscCost;
        public string MiscCost
        {
            get { return strMiscCost; }
            set { strMiscCost = value; }
        }

        string strService;
        public string Service
        {
            get { return strService; }
            set { strService = value; }
        }

        string strServiceID;
        public string ServiceID
        {
            get { return strServiceID; }
            set { strServiceID = value; }
        }

        string strTaxCode;
        public string TaxCode
        {
            get { return strTaxCode; }
            set { strTaxCode = value; }
        }

        string strTaxID;
        public string TaxID
        {
            get { return strTaxID; }
            set { strTaxID = value; }
        }

        string strTaxType;
        public string TaxType
        {
            get { return strTaxType; }
            set { strTaxType = value; }
        }

        string strTaxTypeID;
        public string TaxTypeID
        {
            get { return strTaxTypeID; }
            set { strTaxTypeID = value; }
        }

        string strUserAltered;
        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }

        string strFormMode;
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        string strMiscTaxID;
        public string MiscTaxID
        {
            get { return strMiscTaxID; }
            set { strMiscTaxID = value; }
        }

        string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        /// <summary>
        /// Mixes direct field writes with property setters. Only the IsActive setter adds logic,
        /// and "false" passes through it unchanged, so the result matches writing every field
        /// directly.
        /// </summary>
        public void Refresh()
        {
            // Formats the earliest DateTime with the current culture's short date pattern, so the
            // text differs between cultures.
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            GLCode = string.Empty;
            GLCodeID = "0";
            IsActive = "false";
            Misc = string.Empty;
            MiscCode = string.Empty;
            MiscCodeID = "0";
            // Cost defaults to "0.0", not the "0" used for the ID fields.
            MiscCost = "0.0";
            Service = string.Empty;
            ServiceID = "0";
            TaxCode = string.Empty;
            TaxID = "0";
            TaxType = string.Empty;
            TaxTypeID = "0";
            // UserAltered and FormMode take the same "0" default as the IDs.
            strUserAltered = "0";
            strFormMode = "0";
            MiscTaxID = "0";
            CompanyID = "0";
        }
    }
}
