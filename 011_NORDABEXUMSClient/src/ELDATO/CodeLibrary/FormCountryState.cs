/*
 * Carries a pairing of one country with one state as strings. It holds each side's ID, name and
 * abbreviation, the pairing's own ID, and separate alteration dates for the pairing and for the
 * state. Setters store the given text unchanged and do not check that the state ID belongs to the
 * country ID. Refresh returns all eleven fields to starting values, so the object can be reused
 * for a blank entry.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormCountryState
    {
        #region Global Variables ---

        private string strCountryAbv;
        private string strCountryID;
        private string strCountryName;
        /// <summary>
        /// Two dates are kept, one for the country-state record and one for the state, so setting
        /// one does not change the other.
        /// </summary>
        private string strCountryStateDateAltered;
        /// <summary>
        /// CountryStateID is separate from StateID and CountryID, and Refresh sets all three to
        /// "0".
        /// </summary>
        private string strCountryStateID;
        private string strStateAbv;
        private string strStateDateAltered;
        private string strStateID;
        private string strStateName;

        private string strFormMode;
        /// <summary>
        /// Unlike most sibling classes there is no plain DateAltered here; the only date fields are
        /// the two named ones above.
        /// </summary>
        private string strUserAltered;

        #endregion

        #region Properties ---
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

        public string CountryStateDateAltered
        {
            get
            {
                return strCountryStateDateAltered;
            }
            set
            {
                strCountryStateDateAltered = value;
            }
        }

        public string CountryStateID
        {
            get
            {
                return strCountryStateID;
            }
            set
            {
                strCountryStateID = value;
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

        public string StateDateAltered
        {
            get
            {
                return strStateDateAltered;
            }
            set
            {
                strStateDateAltered = value;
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
        #endregion

        public void Refresh()
        {
            // Text fields become empty strings rather than null.
            strCountryAbv = string.Empty;
            strCountryID = "0";
            strCountryName = string.Empty;
            // Both date fields reset to DateTime.MinValue as short-date text, for example
            // "1/1/0001" under en-US, so they read the same after a reset.
            strCountryStateDateAltered = DateTime.MinValue.ToShortDateString();
            strCountryStateID = "0";
            strStateAbv = string.Empty;
            strStateDateAltered = DateTime.MinValue.ToShortDateString();
            strStateID = "0";
            strStateName = string.Empty;
            // Mode and user reset to "0", like the IDs.
            strFormMode = "0";
            strUserAltered = "0";
        }
    }
}
