/*
 * Holds one county entry as strings: ID, abbreviation, name, alteration date and user, and form
 * mode. Each property stores and returns its value as given. Refresh resets all six fields, so a
 * reused instance starts from the same values as a freshly refreshed one.
 */
using System;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormCounty
    {
        #region Global variables ----

        /// <summary>
        /// A new instance holds null in each field until Refresh or a setter runs, because the
        /// class has no constructor.
        /// </summary>
        private string strCountyID;
        private string strCountyAbv;
        private string strCountyName;
        private string strDateAltered;
        private string strUserAltered;
        private string strFormMode;

        #endregion 

        #region Properties ---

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
            // ID, user and mode reset to "0"; the abbreviation and name reset to empty text rather
            // than null.
            strCountyID = "0";
            strCountyAbv = string.Empty;
            strCountyName = string.Empty;
            // Gives DateTime.MinValue in the current culture's short date pattern, such as
            // "1/1/0001" under en-US.
            strDateAltered = DateTime.MinValue.ToShortDateString();
            strUserAltered = "0";
            strFormMode = "0";
        }
    }
}
