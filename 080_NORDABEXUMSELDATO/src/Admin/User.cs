/*
 * Carries one user record: a numeric key, a login ID, a password held as raw bytes, name parts,
 * active and admin flags, an alteration date and a form mode. Nothing runs at construction beyond
 * the field initializers, so the strings and the password array stay null until they are assigned
 * or Refresh is called. Refresh returns every field to the values the initializers give, except
 * that strings become String.Empty instead of null.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Admin
{
    [Serializable()]
    public class User
    {
        private int intUserIDNo = 0;
        private String strUserID;
        /// <summary>
        /// The getter hands out the stored array reference itself and the setter keeps the caller's
        /// array, so changing the bytes through either reference changes this user's UserPWD.
        /// </summary>
        private byte[] bytUserPWD;
        private string strUserNameFirst;
        private String strUserMI;
        private String strUserNameLast;
        private Boolean blnIsActive = false;
        private Boolean blnIsAdmin = false;
        /// <summary>
        /// DateTime(1, 1, 1) is the smallest DateTime value, equal to DateTime.MinValue, and is the
        /// starting date both here and after Refresh.
        /// </summary>
        private DateTime dtDateAltered = new System.DateTime(1, 1, 1);
        private int intFormMode = 0;

        public Int32 UserIDNo
        {
            get
            {
                return intUserIDNo;
            }
            set
            {
                intUserIDNo = value;
            }
        }
        public string UserID
        {
            get
            {
                return strUserID;
            }
            set
            {
                strUserID = value;
            }
        }
        public byte[] UserPWD
        {
            get
            {
                return bytUserPWD;
            }
            set
            {
                bytUserPWD = value;
            }
        }
        public String UserNameFirst
        {
            get
            {
                return strUserNameFirst;
            }
            set
            {
                strUserNameFirst = value;
            }
        }
        public String UserMI
        {
            get
            {
                return strUserMI;
            }
            set
            {
                strUserMI = value;
            }
        }
        public string UserNameLast
        {
            get
            {
                return strUserNameLast;
            }
            set
            {
                strUserNameLast = value;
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
        public Boolean IsAdmin
        {
            get
            {
                return blnIsAdmin;
            }
            set
            {
                blnIsAdmin = value;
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
            intUserIDNo = 0;
            strUserID = String.Empty;
            // This sets null rather than an empty array, so code that reads UserPWD must handle
            // null after a reset.
            bytUserPWD = null;
            strUserNameFirst = String.Empty;
            strUserMI = String.Empty;
            strUserNameLast = String.Empty;
            blnIsActive = false;
            blnIsAdmin = false;
            dtDateAltered = new System.DateTime(1, 1, 1);
            intFormMode = 0;
        }
    }
}
