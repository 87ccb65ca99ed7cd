/*
 * Holds one certificate entry as strings: its ID, number, active flag, alteration date, user and
 * form mode. Only the IsActive setter does any work, replacing null or whitespace input with
 * "false". Refresh resets every field to its starting text.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormCertificate
    {
        #region Global Variables ---

        private string strCertID;
        private string strCertificateNo;
        private string strIsActive;

        private string strDateAltered;
        private string strUserAltered;

        private string strFormMode;
        #endregion 

        #region Properties ----

        public string CertID
        {
            get
            {
                return strCertID;
            }
            set
            {
                strCertID = value;
            }
        }

        public string CertificateNo
        {
            get
            {
                return strCertificateNo;
            }
            set
            {
                strCertificateNo = value;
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
                // Null, empty and whitespace-only values all become "false", so "   " is stored as
                // "false". Any other text, such as "True" or "0", is stored as given without
                // trimming.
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
            strCertID = "0";
            strCertificateNo = string.Empty;
            // Refresh writes "false" directly, which matches what the IsActive setter produces for
            // blank input.
            strIsActive = "false";

            // Resets to DateTime.MinValue as text in the current culture's short date pattern, for
            // instance "1/1/0001" under en-US.
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";

            strFormMode = "0";
        }
    }
}
