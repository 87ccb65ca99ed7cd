/*
 * Carries one NSF tax link as seven string properties: an NSF ID paired with a tax ID and tax type
 * ID, plus audit fields. All setters are plain pass-throughs with no checks, and fields stay null
 * until assigned or until Refresh runs.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormNSFTax
    {
        #region Properties

        private string strNSFTaxID;
        public string NSFTaxID
        {
            get { return strNSFTaxID; }
            set { strNSFTaxID = value; }
        }

        private string strNSFID;
        public string NSFID
        {
            get { return strNSFID; }
            set { strNSFID = value; }
        }

        private string strTaxID;
        public string TaxID
        {
            get { return strTaxID; }
            set { strTaxID = value; }
        }

        private string strTaxTypeID;
        public string TaxTypeID
        {
            get { return strTaxTypeID; }
            set { strTaxTypeID = value; }
        }

        private string strDateALtered;
        public string DateALtered
        {
            get { return strDateALtered; }
            set { strDateALtered = value; }
        }

        private string strUserAltered;
        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }

        private string strFormMode;
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        /// <summary>
        /// Resets every field. The four IDs, UserAltered and FormMode get "0", and DateALtered gets
        /// DateTime.MinValue in the current culture's short date format, e.g. "1/1/0001" under
        /// en-US.
        /// </summary>
        public void Refresh()
        {
            strNSFTaxID = "0";
            strNSFID = "0";
            strTaxID = "0";
            strTaxTypeID = "0";
            strDateALtered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
        #endregion Properties
    }
}
