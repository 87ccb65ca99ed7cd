/*
 * Holds one permission row that ties together a user number, an activity, a company and a
 * permission key, plus its own key, the alteration date, the altering user and a form mode. It
 * sits in NORDABEX.UMS.Admin, not in NORDABEX.UMS.ELDATO.Admin where User lives, so code using
 * both needs both namespaces. All fields are numbers or a date with initializers, and Refresh
 * writes those same values back, so a reset object matches a new one exactly.
 */
using System;

namespace NORDABEX.UMS.Admin
{
    [Serializable()]
    public class Security
    {
        private int intSecurityID = 0;
        /// <summary>
        /// This has the same name and type as User.UserIDNo, so a row can be matched to a user on
        /// this number.
        /// </summary>
        private int intUserIDNo = 0;
        private int intActivityID = 0;
        private int intCompanyID = 0;
        private int intPermissionID = 0;
        /// <summary>
        /// DateTime(1, 1, 1) is DateTime.MinValue, the value that Refresh also restores.
        /// </summary>
        private DateTime dtDateAltered = new System.DateTime(1, 1, 1);
        private int intUserAltered = 0;
        private int intFormMode = 0;

        public Int32 SecurityID
        {
            get
            {
                return intSecurityID;
            }
            set
            {
                intSecurityID = value;
            }
        }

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
        public Int32 ActivityID
        {
            get
            {
                return intActivityID;
            }
            set
            {
                intActivityID = value;
            }
        }
        public Int32 CompanyID
        {
            get
            {
                return intCompanyID;
            }
            set
            {
                intCompanyID = value;
            }
        }
        public Int32 PermissionID
        {
            get
            {
                return intPermissionID;
            }
            set
            {
                intPermissionID = value;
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
        public Int32 UserAltered
        {
            get
            {
                return intUserAltered;
            }
            set
            {
                intUserAltered = value;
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

        /// <summary>
        /// Every field here is a value type, so nothing is null before or after this call.
        /// </summary>
        public void Refresh()
        {
            intSecurityID = 0;
            intUserIDNo = 0;
            intActivityID = 0;
            intCompanyID = 0;
            intPermissionID = 0;
            dtDateAltered = new System.DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
}
