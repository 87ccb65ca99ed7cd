/*
 * Holds one testing company record: a key, a name text, state, country and county keys, two
 * address lines, city and ZIP text, an active flag, the alteration date, the altering user and a
 * form mode. Each property only reads or writes its field. A new instance has zero keys, false, a
 * DateTime(1, 1, 1) date and null strings. Refresh gives the same values but String.Empty for
 * every string, so all six text fields can be read without null checks afterwards.
 * TestingCompanyView repeats these company fields under the same names.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class NordabexTestingCompany
    {
        private int intTestingCompanyID = 0;
        private String strTestingCompany;
        private int intStateID = 0;
        private int intCountryID = 0;
        private String strTestingAdrs1;
        private String strTestingAdrs2;
        private String strTestingCity;
        /// <summary>
        /// ZIP is a string, so leading zeros as in "01234" survive, and formats with a dash also
        /// fit.
        /// </summary>
        private String strTestingZIP;
        /// <summary>
        /// This starts false, so a new company reports IsActive as false until it is set.
        /// </summary>
        private Boolean blnIsActive = false;
        private Int32 intCountyID = 0;
        private DateTime dtDateAltered = new DateTime(1, 1, 1);
        /// <summary>
        /// Holds the altering user's number as an int, not a name or a reference to a User object.
        /// </summary>
        private int intUserAltered = 0;
        private int intFormMode = 0;
        

        public Int32 TestingCompanyID
        {
            get
            {
                return intTestingCompanyID;
            }
            set
            {
                intTestingCompanyID = value;
            }
        }
        public String TestingCompany
        {
            get
            {
                return strTestingCompany;
            }
            set
            {
                strTestingCompany = value;
            }
        }
        public Int32 StateID
        {
            get
            {
                return intStateID;
            }
            set
            {
                intStateID = value;
            }
        }
        public Int32 CountryID
        {
            get
            {
                return intCountryID;
            }
            set
            {
                intCountryID = value;
            }
        }
        public String TestingAdrs1
        {
            get
            {
                return strTestingAdrs1;
            }
            set
            {
                strTestingAdrs1 = value;
            }
        }
        public String TestingAdrs2
        {
            get
            {
                return strTestingAdrs2;
            }
            set
            {
                strTestingAdrs2 = value;
            }
        }
        public String TestingCity
        {
            get
            {
                return strTestingCity;
            }
            set
            {
                strTestingCity = value;
            }
        }
        public String TestingZIP
        {
            get
            {
                return strTestingZIP;
            }
            set
            {
                strTestingZIP = value;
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
        public Int32 CountyID
        {
            get
            {
                return intCountyID;
            }
            set
            {
                intCountyID = value;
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
        /// Clears every field, including the county key declared after the flag, so the object can
        /// be loaded with another company.
        /// </summary>
        public void Refresh()
        {
            intTestingCompanyID = 0;
            strTestingCompany = String.Empty;
            intStateID = 0;
            intCountryID = 0;
            strTestingAdrs1 = String.Empty;
            strTestingAdrs2 = String.Empty;
            strTestingCity = String.Empty;
            strTestingZIP = String.Empty;
            blnIsActive = false;
            intCountyID = 0;
            dtDateAltered = new DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
}
