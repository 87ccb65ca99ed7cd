/*
 * Holds one company record with two address lines, a city, a ZIP, the state, country and county
 * IDs, an active flag, and audit and mode values, all as strings. Each property reads and writes
 * its field directly, except IsActive, which stores "false" for null or blank input. Fields are
 * null on a new instance until they are set or Refresh assigns defaults.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormNordabexTestingCompany
    {

        string strTestingCompanyID;

        public string TestingCompanyID
        {
            get { return strTestingCompanyID; }
            set { strTestingCompanyID = value; }
        }

        string strTestingCompany;
        public string TestingCompany
        {
            get { return strTestingCompany; }
            set { strTestingCompany = value; }
        }


        string strStateID;
        public string StateID
        {
            get { return strStateID; }
            set { strStateID = value; }
        }


        string strCountryID;
        public string CountryID
        {
            get { return strCountryID; }
            set { strCountryID = value; }
        }
        string strTestingAdrs1;
        public string TestingAdrs1
        {
            get { return strTestingAdrs1; }
            set { strTestingAdrs1 = value; }
        }


        string strTestingAdrs2;
        public string TestingAdrs2
        {
            get { return strTestingAdrs2; }
            set { strTestingAdrs2 = value; }
        }
        string strTestingCity;
        public string TestingCity
        {
            get { return strTestingCity; }
            set { strTestingCity = value; }
        }

        /// <summary>
        /// The ZIP is stored as free text, so leading zeros or extended formats are kept exactly as
        /// entered.
        /// </summary>
        string strTestingZIP;
        public string TestingZIP
        {
            get { return strTestingZIP; }
            set { strTestingZIP = value; }
        }

        string strIsActive;

        public string IsActive
        {
            get { return strIsActive; }
            // For example, a value of "   " is stored as "false", and "true" is stored as "true".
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

        string strCountyID;
        public string CountyID
        {
            get { return strCountyID; }
            set { strCountyID = value; }
        }

        string strDateAltered;
        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }
        string strUserAltered;
        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }
        string strFormMode;
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        /// <summary>
        /// Every field is reset, including all three region IDs, which become "0".
        /// </summary>
        public void Refresh()
        {
            strTestingCompanyID = "0";
            strTestingCompany = string.Empty;
            strStateID = "0";
            strCountryID = "0";
            strTestingAdrs1 = string.Empty;
            strTestingAdrs2 = string.Empty;
            strTestingCity = string.Empty;
            strTestingZIP = string.Empty;
            // Written directly to the field; "false" would pass the setter unchanged anyway.
            strIsActive = "false";
            strCountyID = "0";
            // The stored text depends on the current culture's short date pattern.
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";

        }
    }
}
