/*
 * Represents a certificate held by a tester, with its number, expiration date and the Tester it
 * belongs to. CertID is stored in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class Certificate : ModelBase
    {

        //private variables
        private string _certificateNo;
        /// <summary>
        /// A never-set expiration date is DateTime.MinValue, not null, because DateTime is a value
        /// type. Any expiry check should treat that value as unset.
        /// </summary>
        private DateTime _expirationDate;
        private Tester _tester;

        #region Public Properties
        [DataMember]
        public virtual DateTime ExpirationDate
        {
            get { return _expirationDate; }
            set { _expirationDate = value; }
        }

        [DataMember]
        public virtual string CertificateNo
        {
            get { return _certificateNo; }
            set { _certificateNo = value; }
        }

        [DataMember]
        public virtual int CertID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual Tester Tester
        {
            get { return _tester; }
            set { _tester = value; }
        }

        #endregion Public Properties
    }
}
