/*
 * Holds one company's profile as strings: its name, address, contact and URL fields, CompanyData,
 * country, county and state each as an ID with a name and an abbreviation, a date range, a payoff
 * priority ID, and sixteen flags. The flags are thirteen WillCalc switches, WillSuspendCCProcess
 * and two AutoGenerate switches. Flag setters turn null or blank input into "false" and keep
 * anything else unchanged; the other setters store what they are given. Refresh gives all 44
 * backing fields a default, since on a new instance they all start null.
 */
namespace NORDABEX.UMS.Client.ELDATO.Company
{
    public class NordabexFormcompany
    {
        /// <summary>
        /// Backing fields for the properties below; each one holds null until Refresh or its
        /// property setter assigns it.
        /// </summary>
        private string strCompany;
        private string strCompanyAdrs1;
        private string strCompanyAdrs2;
        private string strCompanyAdrs3;
        /// <summary>
        /// The bill URL, site URL and email are stored as given, with no format check in this
        /// class.
        /// </summary>
        private string strCompanyBillURL;
        private string strCompanyCity;
        /// <summary>
        /// CompanyData is free text like the address lines and resets to empty.
        /// </summary>
        private string strCompanyData;
        private string strCompanyEmail;
        private string strCompanyFax;
        private string strCompanyID;
        private string strCompanyPhone;
        private string strCompanyURL;
        private string strCompanyZip;
        /// <summary>
        /// Country, county and state each keep an ID, a name and an abbreviation as separate
        /// strings; Refresh sets each ID to "0" and both texts to empty.
        /// </summary>
        private string strCountryID;
        private string strCountryName;
        private string strCountryAbv;
        private string strCountyID;
        private string strCountyName;
        private string strCountyAbv;
        /// <summary>
        /// All three date fields are strings, and Refresh fills each with the same
        /// culture-formatted year-1 date.
        /// </summary>
        private string strDateAltered;
        /// <summary>
        /// DateRangeInitial and DateRangeFinal are independent, so nothing here keeps the initial
        /// date on or before the final one.
        /// </summary>
        private string strDateRangeFinal;
        private string strDateRangeInitial;
        private string strPayOffPriorityID;
        private string strStateID;
        private string strStateName;
        private string strStateAbv;
        private string strUserAltered;
        /// <summary>
        /// Flag fields. Their setters below never let null or blank text in, but Refresh is still
        /// needed to replace the initial null.
        /// </summary>
        private string strWillCalcCityTax;
        private string strWillCalcCountyTax;
        private string strWillCalcDiscount;
        private string strWillCalcFedTax;
        private string strWillCalcInterest;
        private string strWillCalcInterestDaily;
        private string strWillCalcLien;
        private string strWillCalcOtherTax;
        private string strWillCalcPenalty;
        private string strWillCalcShutOff;
        private string strWillCalcStateTax;
        private string strWillCalcSupplimental;
        private string strWillCalcSurcharge;
        private string strWillSuspendCCProcess;
        private string strAutoGenerateAccountNo;
        private string strAutoGenerateLocationNo;
        /// <summary>
        /// FormMode takes any string and resets to "0"; no other value is defined in this class.
        /// </summary>
        private string strFormMode;
        public string Company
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
        /// <summary>
        /// The three address lines are separate properties with no joining or trimming; Refresh
        /// clears each one to empty.
        /// </summary>
        public string CompanyAdrs1
        {
            get
            {
                return strCompanyAdrs1;
            }
            set
            {
                strCompanyAdrs1 = value;
            }
        }
        public string CompanyAdrs2
        {
            get
            {
                return strCompanyAdrs2;
            }
            set
            {
                strCompanyAdrs2 = value;
            }
        }
        public string CompanyAdrs3
        {
            get
            {
                return strCompanyAdrs3;
            }
            set
            {
                strCompanyAdrs3 = value;
            }
        }
        /// <summary>
        /// CompanyBillURL and CompanyURL are stored apart; setting one does not copy to the other.
        /// </summary>
        public string CompanyBillURL
        {
            get
            {
                return strCompanyBillURL;
            }
            set
            {
                strCompanyBillURL = value;
            }
        }
        public string CompanyCity
        {
            get
            {
                return strCompanyCity;
            }
            set
            {
                strCompanyCity = value;
            }
        }
        public string CompanyData
        {
            get
            {
                return strCompanyData;
            }
            set
            {
                strCompanyData = value;
            }
        }
        public string CompanyEmail
        {
            get
            {
                return strCompanyEmail;
            }
            set
            {
                strCompanyEmail = value;
            }
        }
        public string CompanyFax
        {
            get
            {
                return strCompanyFax;
            }
            set
            {
                strCompanyFax = value;
            }
        }
        /// <summary>
        /// CompanyID is text; it reads "0" after Refresh, and the setter does not check that it is
        /// numeric.
        /// </summary>
        public string CompanyID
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
        public string CompanyPhone
        {
            get
            {
                return strCompanyPhone;
            }
            set
            {
                strCompanyPhone = value;
            }
        }
        public string CompanyURL
        {
            get
            {
                return strCompanyURL;
            }
            set
            {
                strCompanyURL = value;
            }
        }
        public string CompanyZip
        {
            get
            {
                return strCompanyZip;
            }
            set
            {
                strCompanyZip = value;
            }
        }
        /// <summary>
        /// CountryID, CountryName and CountryAbv are set one by one, so a caller that changes the
        /// country must set all three to keep them matching.
        /// </summary>
        public string CountryID
        {
            get
            {
                return strCountryID;
            }
            set
            {
                strCountryID = value;
            }
        }
        public string CountryName
        {
            get
            {
                return strCountryName;
            }
            set
            {
                strCountryName = value;
            }
        }
        public string CountryAbv
        {
            get
            {
                return strCountryAbv;
            }
            set
            {
                strCountryAbv = value;
            }
        }
        /// <summary>
        /// The county fields work like the country ones: setting CountyID leaves CountyName and
        /// CountyAbv as they were.
        /// </summary>
        public string CountyID
        {
            get
            {
                return strCountyID;
            }
            set
            {
                strCountyID = value;
            }
        }
        public string CountyName
        {
            get
            {
                return strCountyName;
            }
            set
            {
                strCountyName = value;
            }
        }
        public string CountyAbv
        {
            get
            {
                return strCountyAbv;
            }
            set
            {
                strCountyAbv = value;
            }
        }
        /// <summary>
        /// DateAltered accepts any string; only Refresh formats a date for it.
        /// </summary>
        public string DateAltered
        {
            get
            {
                return strDateAltered;
            }
            set
            {
                strDateAltered = value;
            }
        }
        /// <summary>
        /// Both ends of the range are plain strings, so a value that is not a date is stored
        /// without complaint.
        /// </summary>
        public string DateRangeFinal
        {
            get
            {
                return strDateRangeFinal;
            }
            set
            {
                strDateRangeFinal = value;
            }
        }
        public string DateRangeInitial
        {
            get
            {
                return strDateRangeInitial;
            }
            set
            {
                strDateRangeInitial = value;
            }
        }
        /// <summary>
        /// PayOffPriorityID is stored without lookup and resets to "0" like the other IDs.
        /// </summary>
        public string PayOffPriorityID
        {
            get
            {
                return strPayOffPriorityID;
            }
            set
            {
                strPayOffPriorityID = value;
            }
        }
        /// <summary>
        /// StateID, StateName and StateAbv follow the same independent pattern as the country and
        /// county fields.
        /// </summary>
        public string StateID
        {
            get
            {
                return strStateID;
            }
            set
            {
                strStateID = value;
            }
        }
        public string StateName
        {
            get
            {
                return strStateName;
            }
            set
            {
                strStateName = value;
            }
        }
        public string StateAbv
        {
            get
            {
                return strStateAbv;
            }
            set
            {
                strStateAbv = value;
            }
        }
        /// <summary>
        /// UserAltered is text that resets to "0"; the setter does not check it.
        /// </summary>
        public string UserAltered
        {
            get
            {
                return strUserAltered;
            }
            set
            {
                strUserAltered = value;
            }
        }
        public string WillCalcCityTax
        {
            get
            {
                return strWillCalcCityTax;
            }
            set
            {
                // Trim is used only to test for blank input: null, "" or "  " store "false", while
                // " true " is stored with its spaces.
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcCityTax = "false";
                }
                else
                {
                    strWillCalcCityTax = value;
                }
            }
        }
        public string WillCalcCountyTax
        {
            get
            {
                return strWillCalcCountyTax;
            }
            set
            {
                // Same blank rule as WillCalcCityTax; the two tax switches are stored
                // independently.
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcCountyTax = "false";
                }
                else
                {
                    strWillCalcCountyTax = value;
                }
            }
        }
        public string WillCalcDiscount
        {
            get
            {
                return strWillCalcDiscount;
            }
            set
            {
                // Casing is not changed: "TRUE" and "True" are stored as typed.
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcDiscount = "false";
                }
                else
                {
                    strWillCalcDiscount = value;
                }
            }
        }
        public string WillCalcFedTax
        {
            get
            {
                return strWillCalcFedTax;
            }
            set
            {
                // Any non-blank text is kept, so "1" and "yes" are stored as they are rather than
                // turned into "true" or "false".
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcFedTax = "false";
                }
                else
                {
                    strWillCalcFedTax = value;
                }
            }
        }
        public string WillCalcInterest
        {
            get
            {
                return strWillCalcInterest;
            }
            set
            {
                // WillCalcInterest and WillCalcInterestDaily are stored independently; setting one
                // does not change the other.
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcInterest = "false";
                }
                else
                {
                    strWillCalcInterest = value;
                }
            }
        }
        public string WillCalcInterestDaily
        {
            get
            {
                return strWillCalcInterestDaily;
            }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcInterestDaily = "false";
                }
                else
                {
                    strWillCalcInterestDaily = value;
                }
            }
        }
        public string WillCalcLien
        {
            get
            {
                return strWillCalcLien;
            }
            set
            {
                // Setting null does not keep the old value; it replaces it with "false".
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcLien = "false";
                }
                else
                {
                    strWillCalcLien = value;
                }
            }
        }
        public string WillCalcOtherTax
        {
            get
            {
                return strWillCalcOtherTax;
            }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcOtherTax = "false";
                }
                else
                {
                    strWillCalcOtherTax = value;
                }
            }
        }
        public string WillCalcPenalty
        {
            get
            {
                return strWillCalcPenalty;
            }
            set
            {
                // After this setter runs, the field is never null or blank, whatever the input.
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcPenalty = "false";
                }
                else
                {
                    strWillCalcPenalty = value;
                }
            }
        }
        public string WillCalcShutOff
        {
            get
            {
                return strWillCalcShutOff;
            }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcShutOff = "false";
                }
                else
                {
                    strWillCalcShutOff = value;
                }
            }
        }
        public string WillCalcStateTax
        {
            get
            {
                return strWillCalcStateTax;
            }
            set
            {
                // The state, county, city, federal and other tax switches are five separate flags
                // with no rule tying them together.
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcStateTax = "false";
                }
                else
                {
                    strWillCalcStateTax = value;
                }
            }
        }
        public string WillCalcSupplimental
        {
            get
            {
                return strWillCalcSupplimental;
            }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcSupplimental = "false";
                }
                else
                {
                    strWillCalcSupplimental = value;
                }
            }
        }
        public string WillCalcSurcharge
        {
            get
            {
                return strWillCalcSurcharge;
            }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strWillCalcSurcharge = "false";
                }
                else
                {
                    strWillCalcSurcharge = value;
                }
            }
        }
        public string WillSuspendCCProcess
        {
            get
            {
                return strWillSuspendCCProcess;
            }
            set
            {
                // WillSuspendCCProcess uses the same blank-to-"false" rule even though it is not
                // one of the WillCalc switches.
                if (value == null || value.Trim().Length == 0)
                {
                    strWillSuspendCCProcess = "false";
                }
                else
                {
                    strWillSuspendCCProcess = value;
                }
            }
        }
        public string AutoGenerateAccountNo
        {
            get
            {
                return strAutoGenerateAccountNo;
            }
            set
            {
                // AutoGenerateAccountNo and AutoGenerateLocationNo also replace blank input with
                // "false" and are stored separately.
                if (value == null || value.Trim().Length == 0)
                {
                    strAutoGenerateAccountNo = "false";
                }
                else
                {
                    strAutoGenerateAccountNo = value;
                }
            }
        }
        public string AutoGenerateLocationNo
        {
            get
            {
                return strAutoGenerateLocationNo;
            }
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strAutoGenerateLocationNo = "false";
                }
                else
                {
                    strAutoGenerateLocationNo = value;
                }
            }
        }
        public string FormMode
        {
            get
            {
                return strFormMode;
            }
            set
            {
                strFormMode = value;
            }
        }

        /// <summary>
        /// Writes all 44 backing fields directly, bypassing the setters. Because the flag defaults
        /// are already "false", the result matches what the flag setters would store for blank
        /// input.
        /// </summary>
        public void Refresh()
        {
            // Text fields, including the address, contact and URL fields, reset to empty rather
            // than to null.
            strCompany = string.Empty;
            strCompanyAdrs1 = string.Empty;
            strCompanyAdrs2 = string.Empty;
            strCompanyAdrs3 = string.Empty;
            strCompanyBillURL = string.Empty;
            strCompanyCity = string.Empty;
            strCompanyData = string.Empty;
            strCompanyEmail = string.Empty;
            strCompanyFax = string.Empty;
            // IDs reset to "0", so each reads as a number-like string after a reset.
            strCompanyID = "0";
            strCompanyPhone = string.Empty;
            strCompanyURL = string.Empty;
            strCompanyZip = string.Empty;
            strCountryID = "0";
            strCountryName = string.Empty;
            strCountryAbv = string.Empty;
            strCountyID = "0";
            strCountyName = string.Empty;
            strCountyAbv = string.Empty;
            // DateTime(1,1,1) formatted by ToShortDateString follows the current culture, giving
            // for example "1/1/0001" under en-US and "01.01.0001" under de-DE.
            strDateAltered = new System.DateTime(1, 1, 1).ToShortDateString();
            // Both ends of the date range get the same default, so after Refresh DateRangeInitial
            // equals DateRangeFinal.
            strDateRangeFinal = new System.DateTime(1, 1, 1).ToShortDateString();
            strDateRangeInitial = new System.DateTime(1, 1, 1).ToShortDateString();
            strPayOffPriorityID = "0";
            strStateID = "0";
            strStateName = string.Empty;
            strStateAbv = string.Empty;
            strUserAltered = "0";
            // All sixteen switches reset to "false", the same text their setters store for blank
            // input.
            strWillCalcCityTax = "false";
            strWillCalcCountyTax = "false";
            strWillCalcDiscount = "false";
            strWillCalcFedTax = "false";
            strWillCalcInterest = "false";
            strWillCalcInterestDaily = "false";
            strWillCalcLien = "false";
            strWillCalcOtherTax = "false";
            strWillCalcPenalty = "false";
            strWillCalcShutOff = "false";
            strWillCalcStateTax = "false";
            strWillCalcSupplimental = "false";
            strWillCalcSurcharge = "false";
            strWillSuspendCCProcess = "false";
            strAutoGenerateAccountNo = "false";
            strAutoGenerateLocationNo = "false";
            // FormMode resets to "0", the same default used by every other form class in this
            // folder.
            strFormMode = "0";
        }
    }
}
