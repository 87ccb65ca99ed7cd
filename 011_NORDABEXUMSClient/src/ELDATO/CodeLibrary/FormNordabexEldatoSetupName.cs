/*
 * Holds name parts as strings: a title with its ID, first, middle and last names, a suffix with
 * its ID, enable values for the title and suffix, and a form mode. Each property only stores and
 * returns its field. Unlike the other form classes in this document, it has no Refresh method and
 * no alteration date or user, so each field stays null until a setter assigns it.
 */
namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormNordabexEldatoSetupName
    {
        #region Global Variables ---

        /// <summary>
        /// Title and suffix each come as an ID plus a text. The setters keep these separate, so
        /// setting an ID leaves its text unchanged.
        /// </summary>
        private string strTitleID;
        private string strTitle;
        private string strFirstName;
        private string strMiddleName;
        private string strLastName;
        private string strSuffixID;
        private string strSuffix;
        /// <summary>
        /// TitleEnable and SuffixEnable are strings, not booleans, and accept any text. No
        /// blank-to-"false" default is applied here, unlike the IsActive setters elsewhere.
        /// </summary>
        private string strTitleEnable;
        private string strSuffixEnable;

        /// <summary>
        /// FormMode starts as null, since no method here gives it the "0" that the other classes'
        /// Refresh uses.
        /// </summary>
        private string strFormMode;
        #endregion 

        #region Properties ---
        public string TitleID
        {
            get
            {
                return strTitleID;
            }
            set
            {
                strTitleID = value;
            }
        }

        public string Title
        {
            get
            {
                return strTitle;
            }
            set
            {
                strTitle = value;
            }
        }

        public string FirstName
        {
            get
            {
                return strFirstName; 
            }
            set
            {
                strFirstName = value;
            }
        }

        public string MiddleName
        {
            get
            {
                return strMiddleName;
            }
            set
            {
                strMiddleName = value;
            }
        }

        public string LastName
        {
            get
            {
                return strLastName;
            }
            set
            {
                strLastName = value;
            }
        }

        public string SuffixID
        {
            get
            {
                return strSuffixID;
            }
            set
            {
                strSuffixID = value;
            }
        }

        public string Suffix
        {
            get
            {
                return strSuffix;
            }
            set
            {
                strSuffix = value;
            }
        }

        public string TitleEnable
        {
            get
            {
                return strTitleEnable;
            }
            set
            {
                strTitleEnable = value;
            }
        }

        public string SuffixEnable
        {
            get
            {
                return strSuffixEnable;
            }
            set
            {
                strSuffixEnable = value;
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
    }
}
