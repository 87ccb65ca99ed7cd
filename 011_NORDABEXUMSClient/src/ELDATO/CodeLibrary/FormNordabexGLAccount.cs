/*
 * Holds one GL account entry as strings: account ID, company ID, account number, account name,
 * active flag, and alteration date, user and form mode. Only the IsActive setter changes its
 * input, mapping blank values to "false". Refresh resets every field, but its date reset uses the
 * current date where most sibling classes use the minimum date.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormNordabexGLAccount
    {
        #region Global Variables ---

        private string strGLAccountID;
        private string strCompanyID;
        /// <summary>
        /// The account number is text, so leading zeros and separators, as in "0100-200", are kept
        /// as typed.
        /// </summary>
        private string strGLAccountNo;
        private string strGLAccount;
        private string strIsActive;

        private string strDateAltered;
        private string strUserAltered;

        private string strFormMode;
        #endregion 

        #region Properties ---

        public string GLAccountID
        {
            get
            {
                return strGLAccountID;
            }
            set
            {
                strGLAccountID = value;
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

        public string GLAccountNo
        {
            get
            {
                return strGLAccountNo;
            }
            set
            {
                strGLAccountNo = value;
            }
        }

        public string GLAccount
        {
            get
            {
                return strGLAccount;
            }
            set
            {
                strGLAccount = value;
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
                // Null, empty or whitespace-only input becomes "false", so "\t" stores "false";
                // other text is stored untrimmed and unchecked.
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
            // IDs and the user reset to "0" and text fields to empty strings, so no field is null
            // after Refresh.
            strGLAccountID = "0";
            strCompanyID = "0";
            strGLAccountNo = string.Empty;
            strGLAccount = string.Empty;
            strIsActive = "false";

            // DateTime.Now gives today's date at the moment Refresh runs, formatted with the
            // current culture's short date pattern, so resets on different days produce different
            // text.
            strDateAltered = DateTime.Now.ToShortDateString();
            strUserAltered = "0";

            strFormMode = "0";
        }
    }
}
