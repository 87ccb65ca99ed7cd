/*
 * Carries a company address as eighteen string properties. These hold Company, Name and Type,
 * three address lines, city and zip, ID-plus-name pairs for country, state and county, and audit
 * fields. Every setter stores the value as given, with no trimming or blank handling. Unlike the
 * other classes here it has no Refresh method, and its constructor is empty, so every property
 * reads null until assigned.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class FormSetupAddress
    {
        /// <summary>
        /// Leaves every field null. Since there is no Refresh, callers must set each property they
        /// later read, including DateAltered and FormMode.
        /// </summary>
        public FormSetupAddress()
        {
        }

        #region Properties

        private string strCompany;
        public string Company
        {
            get { return strCompany; }
            set { strCompany = value; }
        }

        private string strName;
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        private string strType;
        public string Type
        {
            get { return strType; }
            set { strType = value; }
        }

        /// <summary>
        /// These are three separate address lines; nothing joins them or checks which ones are
        /// filled.
        /// </summary>
        private string strCompanyAdrs1;
        public string CompanyAdrs1
        {
            get { return strCompanyAdrs1; }
            set { strCompanyAdrs1 = value; }
        }

        private string strCompanyAdrs2;
        public string CompanyAdrs2
        {
            get { return strCompanyAdrs2; }
            set { strCompanyAdrs2 = value; }
        }

        private string strCompanyAdrs3;
        public string CompanyAdrs3
        {
            get { return strCompanyAdrs3; }
            set { strCompanyAdrs3 = value; }
        }

        private string strCompanyCity;
        public string CompanyCity
        {
            get { return strCompanyCity; }
            set { strCompanyCity = value; }
        }

        private string strCompanyID;
        public string CompanyID
        {
            get { return strCompanyID; }
            set { strCompanyID = value; }
        }

        private string strCompanyZip;
        public string CompanyZip
        {
            get { return strCompanyZip; }
            set { strCompanyZip = value; }
        }

        /// <summary>
        /// Country, county and state each come as an ID and a name in separate fields. The class
        /// does not keep a pair consistent, so changing an ID leaves the old name in place.
        /// </summary>
        private string strCountryID;
        public string CountryID
        {
            get { return strCountryID; }
            set { strCountryID = value; }
        }

        private string strCountryName;
        public string CountryName
        {
            get { return strCountryName; }
            set { strCountryName = value; }
        }

        private string strCountyID;
        public string CountyID
        {
            get { return strCountyID; }
            set { strCountyID = value; }
        }

        private string strCountyName;
        public string CountyName
        {
            get { return strCountyName; }
            set { strCountyName = value; }
        }

        /// <summary>
        /// DateAltered has no default here, unlike the DateTime.MinValue text the other classes set
        /// in Refresh.
        /// </summary>
        private string strDateAltered;
        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }

        private string strStateID;
        public string StateID
        {
            get { return strStateID; }
            set { strStateID = value; }
        }

        private string strStateName;
        public string StateName
        {
            get { return strStateName; }
            set { strStateName = value; }
        }

        private string strUserAltered;
        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }

        private string strFormMode;
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }
        #endregion Properties
    }
}
