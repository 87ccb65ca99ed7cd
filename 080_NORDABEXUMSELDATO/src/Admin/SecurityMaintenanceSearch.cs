/*
 * Holds the text criteria for a user search: company name and ID, first name, middle initial, last
 * name, and active and admin flags, all kept as strings. The constructor calls Refresh, so every
 * criterion starts as an empty string rather than null. Refresh can be called again to clear all
 * criteria between searches. The properties only read and write their fields, with no checks or
 * trimming.
 */
using System;

namespace NORDABEX.UMS.ELDATO.Admin
{
    [Serializable()]
    public class SecurityMaintenanceSearch
    {
        private String strCompany;
        private String strCompanyID;
        private String strUserNameFirst;
        private String strUserMI;
        private String strUserNameLast;
        /// <summary>
        /// IsActive and IsAdmin are strings here, unlike the Boolean flags on User, and CompanyID
        /// is a string unlike the Int32 keys elsewhere. Any conversion has to happen in the code
        /// that reads them.
        /// </summary>
        private String strIsActive;
        private String strIsAdmin;

       
        /// <summary>
        /// Calling Refresh here is what keeps a new instance free of null strings; without it every
        /// field would start as null.
        /// </summary>
        public SecurityMaintenanceSearch(){
            Refresh();
        }
        public String Company
        {
            get
            {
               return strCompany;
            }
            set
            {
                strCompany = value;
            }
        }

        public String CompanyID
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

        public String UserNameLast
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

        public String IsActive
        {
            get
            {
                return strIsActive;
            }
            set
            {
                strIsActive = value;
            }
        }

        public String IsAdmin
        {
            get
            {
                return strIsAdmin;
            }
            set
            {
                strIsAdmin = value;
            }
        }

        public void Refresh()
        {
            strCompany = "";
            strCompanyID = "";
            strUserNameFirst = "";
            strUserMI = "";
            strUserNameLast = "";
            strIsActive = "";
            strIsAdmin = "";
            
        }
    }
}
