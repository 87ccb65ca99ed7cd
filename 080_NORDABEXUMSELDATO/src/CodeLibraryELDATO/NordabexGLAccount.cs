/*
 * Serializable holder for one GL account record: account number and name, owning company ID, an
 * active flag and a change stamp, all behind pass-through properties with no checks. Refresh puts
 * each field back to zero, String.Empty, false and 0001-01-01 for reuse; until then, a new
 * instance has null strings.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibraryELDATO
{
    [Serializable()]
    public class NordabexGLAccount
    {
        int intGLAccountID;
        int intCompanyID;
        /// <summary>
        /// Kept as a string, so leading zeros and separators are preserved exactly as given.
        /// </summary>
        string strGLAccountNo;
        string strGLAccount;
        bool blnIsActive;
        DateTime dtDateAltered;
        int intUserAltered;
        int intFormMode;

        public int GLAccountID { get => intGLAccountID; set => intGLAccountID = value; }
        public int CompanyID { get => intCompanyID; set => intCompanyID = value; }
        public string GLAccountNo { get => strGLAccountNo; set => strGLAccountNo = value; }
        public string GLAccount { get => strGLAccount; set => strGLAccount = value; }
        public bool IsActive { get => blnIsActive; set => blnIsActive = value; }
        public DateTime DateAltered { get => dtDateAltered; set => dtDateAltered = value; }
        public int UserAltered { get => intUserAltered; set => intUserAltered = value; }
        public int FormMode { get => intFormMode; set => intFormMode = value; }

        public void Refresh()
        {
            intGLAccountID = 0;
            intCompanyID = 0;
            strGLAccountNo = string.Empty;
            strGLAccount = string.Empty;
            blnIsActive = false;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
}
