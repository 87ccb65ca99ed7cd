/*
 * Holds one situation code record: its key, a Situation text, work order code and company keys, a
 * SituationCode text, the alteration date, the altering user and a form mode. The properties store
 * what they are given with no checks. A new instance has zeros, a DateTime(1, 1, 1) date and null
 * strings. Refresh sets the same numbers and date and turns both strings into String.Empty.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class NordabexSituationCode
    {
        private int intSituationCodeID = 0;
        private String strSituation;
        /// <summary>
        /// Links to a work order code by key only; nothing here checks that the key exists or is
        /// non-zero.
        /// </summary>
        private int intWorkOrderCodeID = 0;
        /// <summary>
        /// Zero is both the starting value and the reset value, so a zero CompanyID cannot be told
        /// apart from one that was never set.
        /// </summary>
        private int intCompanyID = 0;
        private String strSituationCode;
        private DateTime dtDateAltered = new DateTime(1, 1, 1);
        private int intUserAltered = 0;
        private int intFormMode = 0;



        public Int32 SituationCodeID
        {
            get
            {
                return intSituationCodeID;
            }
            set
            {
                intSituationCodeID = value;
            }
        }
        public String Situation
        {
            get
            {
                return strSituation;
            }
            set
            {
                strSituation = value;
            }
        }
        public Int32 WorkOrderCodeID
        {
            get
            {
                return intWorkOrderCodeID;
            }
            set
            {
                intWorkOrderCodeID = value;
            }
        }
        public Int32 CompanyID
        {
            get
            {
                return intCompanyID;
            }
            set
            {
                intCompanyID = value;
            }
        }
        public String SituationCode
        {
            get
            {
                return strSituationCode;
            }
            set
            {
                strSituationCode = value;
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
        /// Call this before reusing the object for another code, so that no key or text from the
        /// previous code carries over.
        /// </summary>
        public void Refresh()
        {
            intSituationCodeID =0;
            strSituation=String.Empty;
            intWorkOrderCodeID=0;
            intCompanyID=0;
            strSituationCode=String.Empty;
            dtDateAltered=new DateTime(1,1,1);
            intUserAltered=0;
            intFormMode=0;
        }
    }
}
