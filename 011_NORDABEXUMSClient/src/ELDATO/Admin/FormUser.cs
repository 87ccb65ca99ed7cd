/*
 * Holds one user record as string properties, each read and written through its own private field,
 * with no parsing or type conversion. On a new instance every field is null. Refresh gives every
 * field a fixed default, so callers that need defaults must call Refresh before reading. IsActive
 * and IsAdmin are the only properties that change their input: a null, empty or blank value is
 * stored as "false".
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.Admin
{
    public class FormUser
    {
        string strUserIDNo;
        public string UserIDNo
        {
            get { return strUserIDNo; }
            set { strUserIDNo = value; }
        }
        string strUserID;
        public string UserID
        {
            get { return strUserID; }
            set { strUserID = value; }
        }

        string strUserPWD;
        public string UserPWD
        {
            get { return strUserPWD; }
            set { strUserPWD = value; }
        }

        string strUserNameFirst;
        public string UserNameFirst
        {
            get { return strUserNameFirst; }
            set { strUserNameFirst = value; }
        }

        string strUserMI;
        public string UserMI
        {
            get { return strUserMI; }
            set { strUserMI = value; }
        }

        string strUserNameLast;
        public string UserNameLast
        {
            get { return strUserNameLast; }
            set { strUserNameLast = value; }
        }

        string strIsActive;
        public string IsActive
        {
            get { return strIsActive; }
            // Any non-blank input is stored unchanged. "True", "1" or " yes " all pass through as
            // given, so readers cannot assume only "true" or "false" appear.
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strIsActive = "false";
                    return;
                }

                strIsActive = value;
            }
        }
        string strIsAdmin;
        public string IsAdmin
        {
            get { return strIsAdmin; }
            // Same rule as IsActive. "" or "   " becomes "false"; "true" stays "true".
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strIsAdmin = "false";
                    return;
                }

                strIsAdmin = value;
            }
        }
        string strDateAltered;
        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }
        string strFormMode;
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        public void Refresh()
        {
            // IDs reset to "0", not to an empty string, so a refreshed record always has a
            // non-empty ID text.
            strUserIDNo = "0";
            strUserID = string.Empty;
            strUserPWD = string.Empty;
            strUserNameFirst = string.Empty;
            strUserMI = string.Empty;
            strUserNameLast = string.Empty;
            // These two lines use the setters rather than the fields. "false" is not blank, so it
            // is stored exactly as given.
            IsActive = "false";
            IsAdmin = "false";
            // DateTime(1, 1, 1) is the earliest DateTime. ToShortDateString formats it in the
            // current culture, for example "1/1/0001" under en-US, so the stored text depends on
            // the machine's culture settings.
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strFormMode = "0";
        }
    }
}
