/*
 * Holds one GL code entry as strings: code ID, company ID, description, type ID, the code itself,
 * an active flag, and alteration date, user and form mode. The IsActive setter maps blank input to
 * "false", and every other setter stores values unchanged. Refresh resets all nine fields, setting
 * the date to 1 January 1900 rather than the minimum date most sibling classes use.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormNordabexGLCode
    {
        #region Global Variables ---

        private string strGLCodeID;
        private string strCompanyID;
        private string strGLCodeDesc;
        /// <summary>
        /// GLCodeTypeID is an ID string reset to "0", while GLCode and GLCodeDesc are free text
        /// reset to empty.
        /// </summary>
        private string strGLCodeTypeID;
        private string strGLCode;
        private string strIsActive;

        private string strDateAltered;
        private string strUserAltered;

        private string strFormMode;

        #endregion

        #region Properties ---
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

        public string GLCodeDesc
        {
            get
            {
                return strGLCodeDesc;
            }
            set
            {
                strGLCodeDesc = value;
            }
        }

        public string GLCodeTypeID
        {
            get
            {
                return strGLCodeTypeID;
            }
            set
            {
                strGLCodeTypeID = value;
            }
        }

        public string GLCode
        {
            get
            {
                return strGLCode;
            }
            set
            {
                strGLCode = value;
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
                // Null, empty or whitespace-only values store "false". For example, "" gives
                // "false", while "true " is kept with its trailing space.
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
            // IDs, user and mode reset to "0"; the code and description become empty strings.
            strGLCodeID = "0";
            strCompanyID = "0";
            strGLCodeDesc = string.Empty;
            strGLCodeTypeID = "0";
            strGLCode = string.Empty;
            // Set directly to "false", the value the setter produces for blank input.
            strIsActive = "false";
            // Gives "1/1/1900" under en-US settings; the text still varies with the current
            // culture.
            strDateAltered = new DateTime(1900, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
