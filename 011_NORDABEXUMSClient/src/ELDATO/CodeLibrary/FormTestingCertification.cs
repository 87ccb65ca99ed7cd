/*
 * Holds a certificate entry as strings: its IDs, the certificate number, an old certificate
 * number, an active flag, two date texts, and audit and mode values. IsActive stores "false" for
 * null or blank input; every other property reads and writes its field directly. Unlike the
 * fixed-date defaults used elsewhere, Refresh stamps both dates with the current local time. It
 * leaves OldCertificateNo untouched.
 */
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.ELDATO.CodeLibrary
{
    public class FormTestingCertification
    {

        string strTestingCertID;

        public string TestingCertID
        {
            get { return strTestingCertID; }
            set { strTestingCertID  = value; }
        }
        string strCertificateNo;
        public string CertificateNo
        {
            get { return strCertificateNo; }
            set { strCertificateNo = value; }
        }

        string strIsActive;
        public string IsActive
        {
            get { return strIsActive; }
            // Blank or null becomes "false"; any other text is kept as given.
            set
            {
                if (value == null || value.Trim().Length == 0)
                {
                    strIsActive = "false";
                    return;
                }

                strIsActive = value;
            }
        }
        string strTestingCompanyID;
        public string TestingCompanyID
        {
            get { return strTestingCompanyID; }
            set { strTestingCompanyID = value; }
        }
        string strCertID;


        public string CertID
        {
            get { return strCertID; }
            set { strCertID = value; }
        }
        string strDateAltered;
        public string DateAltered
        {
            get { return strDateAltered; }
            set { strDateAltered = value; }
        }
        string strCertificationDateAltered;
        public string CertificationDateAltered
        {
            get { return strCertificationDateAltered; }
            set { strCertificationDateAltered = value; }
        }
        string strUserAltered;
        public string UserAltered
        {
            get { return strUserAltered; }
            set { strUserAltered = value; }
        }
        string strFormMode;
        public string FormMode
        {
            get { return strFormMode; }
            set { strFormMode = value; }
        }

        /// <summary>
        /// Refresh does not reset this field, so it keeps its last value, which is null on a new
        /// instance.
        /// </summary>
        string strOldCertificateNo;
        public string OldCertificateNo
        {
            get { return strOldCertificateNo; }
            set { strOldCertificateNo = value; }
        }

        public void Refresh()
        {
            strTestingCertID = "0";
            // CertificateNo resets to "0", not to an empty string.
            strCertificateNo = "0";
            strTestingCompanyID = "0";
            strCertID = "0";
            // DateTime.Now.ToString() uses the current culture's general date and time format.
            // Each call to Refresh therefore gives a new value. The two dates are read separately,
            // so they can differ if the clock moves between these lines.
            strDateAltered = System.DateTime.Now.ToString();
            strCertificationDateAltered = System.DateTime.Now.ToString();
            strUserAltered = "0";
            strFormMode = "0";
            // Written directly to the field; "false" would pass the setter unchanged.
            strIsActive = "false";

        }
    }
}
