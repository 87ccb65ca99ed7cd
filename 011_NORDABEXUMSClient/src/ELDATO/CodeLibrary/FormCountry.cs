/*
 * Holds one country entry as strings: ID, abbreviation, name, alteration date and user, and form
 * mode. The properties store and return values unchanged. Refresh sets every field back to a
 * starting value: "0" for the ID, user and mode, empty text for the abbreviation and name, and the
 * minimum date as short-date text.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormCountry
    {
        #region Global Variables ---

        private string strCountryID;
        /// <summary>
        /// No length or case rule applies to the abbreviation, so "us" and "US" are kept exactly as
        /// given.
        /// </summary>
        private string strCountryAbv;
        private string strCountryName;

        private string strDateAltered;
        private string strUserAltered;

        private string strFormMode;

        #endregion 

        #region Properties ---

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

        public void Refresh()
        {
            strCountryID = "0";
            strCountryAbv = string.Empty;
            strCountryName = string.Empty;
            // Produces "1/1/0001" under en-US settings, since DateTime.MinValue is the first day
            // of year 1.
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";

            strFormMode = "0";
        }
    }
}
