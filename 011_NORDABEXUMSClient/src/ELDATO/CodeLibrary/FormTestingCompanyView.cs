/*
 * Holds a flat set of strings: company, certificate and address values, and country, state and
 * county IDs with their names and abbreviations. IsActive and Expr1 store "false" for null or
 * blank input; every other property reads and writes its field directly. Fields are null until
 * they are set. Refresh gives each field a default: IDs become "0", text becomes empty, and the
 * two flags become "false".
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormTestingCompanyView
    {

        string strCertID;

        public string CertID
        {
            get { return strCertID; }
            set { strCertID = value; }
        }
        string strCertificateNo;
        public string CertificateNo
        {
            get { return strCertificateNo; }
            set { strCertificateNo = value; }
        }

        string strCountryID;
        public string CountryID
        {
            get { return strCountryID; }
            set { strCountryID = value; }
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
        string strExpr1;

        public string Expr1
        {
            get { return strExpr1; }
            // Same blank rule as IsActive. For example, "" or "  " becomes "false", and "1" stays
            // "1".
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strExpr1 = "false";
                    return;
                }

                strExpr1 = value;
            }
        }


        string strIsActive;
        public string IsActive
        {
            get { return strIsActive; }
            // A null or whitespace-only value is replaced by "false"; other values are kept
            // unchanged.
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

        string strStateID;
        public string StateID
        {
            get { return strStateID; }
            set { strStateID = value; }
        }
        string strTestingAdrs1;
        public string TestingAdrs1
        {
            get { return strTestingAdrs1; }
            set { strTestingAdrs1 = value; }
        }

        /// <summary>
        /// The second and third address lines are stored independently. Nothing requires
        /// TestingAdrs2 to be filled before TestingAdrs3.
        /// </summary>
        string strTestingAdrs2;
        public string TestingAdrs2
        {
            get { return strTestingAdrs2; }
            set { strTestingAdrs2 = value; }
        }


        string strTestingAdrs3;
        public string TestingAdrs3
        {
            get { return strTestingAdrs3; }
            set { strTestingAdrs3 = value; }
        }
        string strTestingCity;
        public string TestingCity
        {
            get { return strTestingCity; }
            set { strTestingCity = value; }
        }


        string strTestingCompany;
        public string TestingCompany
        {
            get { return strTestingCompany; }
            set { strTestingCompany = value; }
        }

        string strTestingCompanyID;
        public string TestingCompanyID
        {
            get { return strTestingCompanyID; }
            set { strTestingCompanyID = value; }
        }
        string strTestingZIP;
        public string TestingZIP
        {
            get { return strTestingZIP; }
            set { strTestingZIP = value; }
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

        string strCountryName;

        /// <summary>
        /// Names and abbreviations sit beside their IDs. Nothing here keeps CountryID, CountryName
        /// and CountryAbv in agreement, so each must be set by the caller.
        /// </summary>
        public string CountryName
        {
            get { return strCountryName; }
            set { strCountryName = value; }
        }

        string strStateName;

        public string StateName
        {
            get { return strStateName; }
            set { strStateName = value; }
        }

        string strCountyName;

        public string CountyName
        {
            get { return strCountyName; }
            set { strCountyName = value; }
        }

        string strCountryAbv;

        public string CountryAbv
        {
            get { return strCountryAbv; }
            set { strCountryAbv = value; }
        }
        string strStateAbv;

        public string StateAbv
        {
            get { return strStateAbv; }
            set { strStateAbv = value; }
        }
        string strCountyAbv;

        public string CountyAbv
        {
            get { return strCountyAbv; }
            set { strCountyAbv = value; }
        }

        /// <summary>
        /// Writes every field directly and bypasses the two checking setters. Their defaults of
        /// "false" are non-blank, so the result would be the same through the setters.
        /// </summary>
        public void Refresh()
        {
            strCertID = "0";
            strCertificateNo = string.Empty;
            strCountryID = "0";
            strCountyID = "0";
            // Culture-dependent text for 1 January, year 1, for example "1/1/0001" under en-US.
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            // Expr1 gets the same "false" default as IsActive.
            strExpr1 = "false";
            strIsActive = "false";
            strStateID = "0";
            strTestingAdrs1 = string.Empty;
            strTestingAdrs2 = string.Empty;
            strTestingAdrs3 = string.Empty;
            strTestingCity = string.Empty;
            strTestingCompany = string.Empty;
            strTestingCompanyID = "0";
            strTestingZIP = string.Empty;
            strUserAltered = "0";
            strFormMode = "0";
            // "" and string.Empty are the same value, so all six region text fields end up empty.
            strCountryName = "";
            strStateName = "";
            strCountyName = "";
            strCountryAbv = string.Empty;
            strStateAbv = string.Empty;
            strCountyAbv = string.Empty;
        }
    }
}
