/*
 * Holds one state record: an integer key, an abbreviation text, a name text, the alteration date,
 * the altering user and a form mode. The properties store values unchanged, so nothing limits
 * StateAbv to a fixed length or case. A new instance has null texts; Refresh sets them to
 * String.Empty and restores the other initializer values.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class State
    {
        private int intStateID = 0;
        private String strStateAbv;
        private String strStateName;
        private DateTime dtDateAltered = new System.DateTime(1, 1, 1);
        private int intUserAltered = 0;
        private int intFormMode = 0;

        /// <summary>
        /// NordabexTestingCompany and TestingCompanyView carry a StateID of the same name and type,
        /// which can be matched against this key.
        /// </summary>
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

        /// <summary>
        /// Returns every field to its starting value, except that the texts become empty instead of
        /// null.
        /// </summary>
        public void Refresh()
        {
            intStateID = 0;
            strStateAbv = String.Empty;
            strStateName = String.Empty;
            dtDateAltered = new System.DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
}
