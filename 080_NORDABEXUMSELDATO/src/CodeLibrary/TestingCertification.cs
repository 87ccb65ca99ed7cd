/*
 * Holds one link between a testing company and a certificate: its own key, a CertificateNo text,
 * the TestingCompanyID and CertID keys, two dates, the altering user, a form mode and an active
 * flag. The properties only read and write their fields. Unlike the other records here, Refresh
 * stamps both dates with DateTime.Now, the current local time, instead of a fixed date. Two resets
 * therefore give different DateAltered values.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class TestingCertification
    {
        private int intTestingCertID = 0;
        private int intTestingCompanyID = 0;
        private int intCertID = 0;
        private String strCertificateNo;
        /// <summary>
        /// Neither date has an initializer, so a new instance holds DateTime.MinValue in both until
        /// Refresh or a setter runs.
        /// </summary>
        private DateTime dtDateAltered;
        /// <summary>
        /// This is kept apart from DateAltered, so the row and the certification can carry
        /// different dates.
        /// </summary>
        private DateTime dtCertificationDateAltered;
        private int intUserAltered = 0;
        private int intFormMode = 0;
        private Boolean blnIsActive = false;

        public Int32 TestingCertID
        {
            get
            {
                return intTestingCertID;
            }
            set
            {
                intTestingCertID = value;
            }
        }
        public String CertificateNo
        {
            get
            {
                return strCertificateNo;
            }
            set
            {
                strCertificateNo = value;
            }
        }
        public Int32 TestingCompanyID
        {
            get
            {
                return intTestingCompanyID;
            }
            set
            {
                intTestingCompanyID = value;
            }
        }
        
        public int CertID
        {
            get
            {
                return intCertID;
            }
            set
            {
                intCertID = value;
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
        public DateTime CertificationDateAltered
        {
            get
            {
                return dtCertificationDateAltered;
            }
            set
            {
                dtCertificationDateAltered = value;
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
        public Boolean IsActive
        {
            get
            {
                return blnIsActive;
            }
            set
            {
                blnIsActive = value;
            }
        }
        public void Refresh()
        {
            intTestingCertID = 0;
        strCertificateNo = String.Empty;
            intTestingCompanyID = 0;
            intCertID = 0;
            // Example: a Refresh at 14:05 leaves both dates at 14:05 local time. Each line reads
            // the clock separately, so DateAltered and CertificationDateAltered can differ by a
            // few ticks.
            dtDateAltered = DateTime.Now;
            dtCertificationDateAltered = DateTime.Now;
            intUserAltered = 0;
            intFormMode = 0;
            blnIsActive = false;
        }
    }
}
