/*
 * Holds one link between a GL code and a GL account as strings. It stores the link's own ID, the
 * code ID, the account ID and the account type ID, plus alteration date, user and form mode.
 * Properties pass values through unchanged. Refresh resets all four IDs, the user and the mode to
 * "0" and the date to a fixed 1900 value, so no field is null after a reset.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormGLCodeAccounts
    {
        #region Global Variables ---

        private string strGLCodeAccountID;
        /// <summary>
        /// GLCodeID and GLAccountID share names with the ID properties of FormNordabexGLCode and
        /// FormNordabexGLAccount; nothing here checks that they point at existing entries.
        /// </summary>
        private string strGLCodeID;
        private string strGLAccountID;
        /// <summary>
        /// GLAccountTypeID is held only here; the GL account class in this document has no type
        /// field.
        /// </summary>
        private string strGLAccountTypeID;

        private string strDateAltered;
        private string strUserAltered;

        private string strFormMode;

        #endregion 

        #region Properties ----

        public string GLCodeAccountID
        {
            get
            {
                return strGLCodeAccountID;
            }
            set
            {
                strGLCodeAccountID = value;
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

        public string GLAccountTypeID
        {
            get
            {
                return strGLAccountTypeID;
            }
            set
            {
                strGLAccountTypeID = value;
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
            // All four IDs reset to "0" rather than empty text, so they still parse as numbers
            // after a reset.
            strGLCodeAccountID = "0";
            strGLCodeID = "0";
            strGLAccountID = "0";
            strGLAccountTypeID = "0";
            // As in FormNordabexGLCode, the date resets to 1/1/1900, formatted in the current
            // culture's short date pattern.
            strDateAltered = new DateTime(1900, 1, 1).ToShortDateString();
            strUserAltered = "0";

            strFormMode = "0";
        }
    }
}
