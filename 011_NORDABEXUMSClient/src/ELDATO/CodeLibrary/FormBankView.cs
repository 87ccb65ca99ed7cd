/*
 * Carries one bank record as strings, pairing the bank's own details with the ID, name and
 * abbreviation of its state, country and county. Each property is a plain getter and setter over
 * its field with no checking, so callers convert numbers and dates to and from text. Refresh puts
 * the bank ID, location IDs, bank details, address, phone, country and state abbreviations,
 * alteration date, user and mode back to starting values. A new instance holds null in every field
 * until a setter or Refresh assigns it.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormBankView
    {
        #region Global Variables ---

        /// <summary>
        /// BankID and the other ID fields are strings, and Refresh seeds them with "0". A caller
        /// that parses them with int.Parse therefore gets 0 after a reset, whereas int.Parse on the
        /// null they hold before any assignment throws.
        /// </summary>
        private string strBankID;
        private string strBankCode;
        /// <summary>
        /// State, country and county each appear as an ID with a name and an abbreviation. The
        /// setters do not link them, so changing an ID leaves the name and abbreviation as they
        /// were until they are set separately.
        /// </summary>
        private string strStateID;
        private string strStateName;
        private string strStateAbv;
        private string strCountryID;
        private string strCountryName;
        private string strCountryAbv;
        private string strBank;
        /// <summary>
        /// The routing number is kept as text, so leading zeros survive: a value such as
        /// "012345678" stays nine characters.
        /// </summary>
        private string strRoutingNo;
        /// <summary>
        /// The three address lines, city and ZIP are stored separately, and Refresh resets each to
        /// an empty string.
        /// </summary>
        private string strBankAdrs1;
        private string strBankAdrs2;
        private string strBankAdrs3;
        private string strCity;
        private string strZIP;
        private string strBankPhone;
        private string strCountyID;
        private string strCountyName;
        private string strCountyAbv;

        private string strDateAltered;
        private string strUserAltered;

        /// <summary>
        /// FormMode is text as well; Refresh sets it to "0", and the class itself attaches no
        /// behavior to its value.
        /// </summary>
        private string strFormMode;

        #endregion 

        #region Properties ---

        public string BankID
        {
            get
            {
                return strBankID;
            }
            set
            {
                strBankID = value;
            }
        }

        public string BankCode
        {
            get
            {
                return strBankCode;
            }
            set
            {
                strBankCode = value;
            }
        }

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

        public string Bank
        {
            get
            {
                return strBank;
            }
            set
            {
                strBank = value;
            }
        }

        public string RoutingNo
        {
            get
            {
                return strRoutingNo;
            }
            set
            {
                strRoutingNo = value;
            }
        }

        public string BankAdrs1
        {
            get
            {
                return strBankAdrs1;
            }
            set
            {
                strBankAdrs1 = value;
            }
        }

        public string BankAdrs2
        {
            get
            {
                return strBankAdrs2;
            }
            set
            {
                strBankAdrs2 = value;
            }
        }

        public string BankAdrs3
        {
            get
            {
                return strBankAdrs3;
            }
            set
            {
                strBankAdrs3 = value;
            }
        }

        public string City
        {
            get
            {
                return strCity;
            }
            set
            {
                strCity = value;
            }
        }

        public string ZIP
        {
            get
            {
                return strZIP;
            }
            set
            {
                strZIP = value;
            }
        }

        public string BankPhone
        {
            get
            {
                return strBankPhone;
            }
            set
            {
                strBankPhone = value;
            }
        }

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

        #endregion 

        /// <summary>
        /// refresh function
        /// </summary>
        public void Refresh()
        {
            // Most assignments here write the fields directly. The abbreviation lines go through
            // the properties instead, and those setters store the value unchanged, so the result
            // is the same.
            strBankID = "0";
            strBankCode = string.Empty;
            strStateID = "0";
            strCountryID = "0";
            // Text fields reset to string.Empty, not null, so after a reset callers can call
            // string methods such as Trim on them without a null check.
            strBank = string.Empty;
            strRoutingNo = string.Empty;
            strBankAdrs1 = string.Empty;
            strBankAdrs2 = string.Empty;
            strBankAdrs3 = string.Empty;
            strCity = string.Empty;
            strZIP = string.Empty;
            CountryAbv = string.Empty;
            StateAbv = string.Empty;
            StateAbv = string.Empty;
            strBankPhone = string.Empty;
            strCountyID = "0";
            // The alteration date becomes DateTime.MinValue as short-date text, for example
            // "1/1/0001" under en-US settings; other cultures give other patterns such as
            // "01.01.0001".
            strDateAltered = DateTime.MinValue.ToShortDateString();
            // The altering user resets to "0", the same placeholder used for the IDs.
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
