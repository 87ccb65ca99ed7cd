/*
 * Holds one link row made of four integer keys (its own, a GL code, a GL account and an account
 * type) plus the alteration date, the altering user and a form mode. The properties store values
 * as given, without checks. The date has two different starting points: a new instance holds
 * default(DateTime), which is 1 January of year 1, while Refresh sets 1 January 1900. A reset
 * object therefore does not equal a new one on DateAltered.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class GLCodeAccounts
    {
        private Int32 intGLCodeAccountID = 0;
        private Int32 intGLCodeID = 0;
        private Int32 intGLAccountID = 0;
        private Int32 intGLAccountTypeID = 0;
        /// <summary>
        /// There is no initializer, so this starts as default(DateTime), equal to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime dtDateAltered;
        private Int32 intUserAltered = 0;
        private Int32 intFormMode = 0;

        public Int32 GLCodeAccountID
        {
            get
            {
                return intGLCodeAccountID;
            }
            set
            {
                intGLCodeAccountID = value;
            }
        }

        public Int32 GLCodeID
        {
            get
            {
                return intGLCodeID;
            }
            set
            {
                intGLCodeID = value;
            }
        }

        public Int32 GLAccountID
        {
            get
            {
                return intGLAccountID;

            }
            set
            {
                intGLAccountID = value;
            }
        }

        public Int32 GLAccountTypeID
        {
            get
            {
                return intGLAccountTypeID;
            }
            set
            {
                intGLAccountTypeID = value;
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

        public void Refresh()
        {
            intGLCodeAccountID = 0;
            intGLCodeID = 0;
            intGLAccountID = 0;
            intGLAccountTypeID = 0;
            // Example: after new GLCodeAccounts() DateAltered.Year is 1; after Refresh() it is
            // 1900.
            dtDateAltered = new System.DateTime(1900, 01, 01);
            intUserAltered = 0;
            intFormMode = 0;

        }
    }
}
