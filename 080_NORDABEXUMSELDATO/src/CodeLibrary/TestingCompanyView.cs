/*
 * Holds one flat row of testing company and certificate columns. The company part uses the same
 * member names as NordabexTestingCompany, and CertID and CertificateNo match TestingCertification.
 * Every property passes its value through unchanged. A new instance has zero keys, false flags, a
 * DateTime(1, 1, 1) date and null strings. Refresh restores those values but sets all seven
 * strings to String.Empty. The row has no TestingCertID and no CertificationDateAltered, so those
 * two TestingCertification values are not carried here.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    /// <summary>
    /// Serializable flat row that combines testing company fields with certificate fields in one
    /// object. It has a third address line that NordabexTestingCompany lacks.
    /// </summary>
    [Serializable()]
    public class TestingCompanyView
    {
        private int intCertID = 0;
        private String strCertificateNo;
        /// <summary>
        /// CountryID, CountyID and StateID are separate integers, as in NordabexTestingCompany, so
        /// copying between the two types takes one property assignment per key.
        /// </summary>
        private int intCountryID = 0;
        private int intCountyID = 0;
        /// <summary>
        /// One DateAltered serves the whole row, so a company date and a certificate date cannot
        /// both be held here.
        /// </summary>
        private DateTime dtDateAltered = new DateTime(1, 1, 1);
        /// <summary>
        /// Expr1 is a second Boolean besides IsActive; Refresh sets both to false.
        /// </summary>
        private Boolean blnExpr1 = false;
        private Boolean blnIsActive = false;
        private int intStateID = 0;
        private String strTestingAdrs1;
        private String strTestingAdrs2;
        /// <summary>
        /// TestingAdrs3 exists only here, so copying to or from NordabexTestingCompany drops or
        /// leaves this line empty.
        /// </summary>
        private String strTestingAdrs3;
        private String strTestingCity;
        private String strTestingCompany;
        /// <summary>
        /// This matches NordabexTestingCompany.TestingCompanyID and
        /// TestingCertification.TestingCompanyID by name and type, so a row can be paired with
        /// either record on this key.
        /// </summary>
        private int intTestingCompanyID = 0;
        private String strTestingZIP;
        /// <summary>
        /// Holds the altering user's number as an int, and there is a single value for the whole
        /// row.
        /// </summary>
        private int intUserAltered = 0;
        /// <summary>
        /// FormMode starts at 0 and returns to 0 on Refresh; nothing in this class reads it.
        /// </summary>
        private int intFormMode = 0;

        public Int32 CertID
        {
            get
            {
                return intCertID;
            }
            set
            {
                intCertID = value;
            }
        }
        public String CertificateNo
        {
            get
            {
                return strCertificateNo;
            }
            set
            {
                strCertificateNo = value;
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

        public Boolean Expr1
        {
            get
            {
                return blnExpr1;
            }
            set
            {
                blnExpr1 = value;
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
        public string TestingAdrs1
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

        public string TestingAdrs2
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

        public string TestingAdrs3
        {
            get
            {
                return strTestingAdrs3;
            }
            set
            {
                strTestingAdrs3 = value;
            }
        }
        public string TestingCity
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
        public string TestingCompany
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

        public string TestingZIP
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
        /// Clears the fields in declaration order, including the third address line, so one view
        /// object can be loaded with the next row.
        /// </summary>
        public void Refresh()
        {
            intCertID = 0;
            strCertificateNo = String.Empty;
            intCountryID = 0;
            intCountyID = 0;
            // This is the same starting date as the initializer gives, DateTime.MinValue.
            dtDateAltered = new DateTime(1, 1, 1);
            blnExpr1 = false;
            blnIsActive = false;
            intStateID = 0;
            strTestingAdrs1 = String.Empty;
            strTestingAdrs2 = String.Empty;
            // Without this line strTestingAdrs3 would keep the previous row's text after a reset,
            // since nothing else in the class writes it.
            strTestingAdrs3 = String.Empty;
            strTestingCity = String.Empty;
            strTestingCompany = String.Empty;
            intTestingCompanyID = 0;
            strTestingZIP = String.Empty;
            intUserAltered = 0;
            intFormMode = 0;


        }
    }
}
