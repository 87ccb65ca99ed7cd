/*
 * Holds one revenue class record: an integer key, a RevenueClass text, a form mode, the alteration
 * date and the altering user. The properties are plain pass-throughs; RevenueClassID declares its
 * setter before its getter, which changes nothing at run time. Refresh resets the key, the text,
 * the form mode and the date.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class NordabexRevenueClass
    {
        /// <summary>
        /// intRevenueClassID and intFormMode have no initializer but still start at 0, as all C#
        /// int fields do; strRevenueClass starts null.
        /// </summary>
        private int intRevenueClassID;
        private String strRevenueClass;
        private int intFormMode;
        private DateTime dtDateAltered = new System.DateTime(1, 1, 1);
        private int intUserAltered = 0;


        public System.DateTime DateAltered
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

        public Int32 RevenueClassID
        {
            set
            {
                intRevenueClassID = value;
            }
            get
            {
                return intRevenueClassID;
            }

        }

        public string RevenueClass
        {
            get
            {
                return strRevenueClass;
            }
            set
            {
                strRevenueClass = value;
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
            intRevenueClassID = 0;
            // Setting an empty string instead of null lets RevenueClass be measured or compared
            // without a null check after a reset.
            strRevenueClass =String.Empty;
            intFormMode = 0;
            dtDateAltered = new System.DateTime(1, 1, 1);
        }
    }
}
