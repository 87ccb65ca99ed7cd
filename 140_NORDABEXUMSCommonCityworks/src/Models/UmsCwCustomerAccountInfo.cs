/*
 * Holds one customer account record as text: account number, name parts, title, address with city,
 * zip, district and state, several phone numbers, fax, email, account type, apartment number,
 * comments and an error message. Every property is a virtual string auto-property, so each is null
 * until set and a subclass may override any of them. Apart from ErrorMsg, the property names equal
 * the values of CwColumnNames constants from COL_ACCTNUM to COL_CUSTSTATE, plus the name, work
 * phone and email ones.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [Serializable()]
    [DataContract]
    public class UmsCwCustomerAccountInfo : ModelBase
    {


        /// <summary>
        /// Compared with CwCustomerCall, this type has no numeric ids or call time, and adds
        /// OtherPhone, AcctType, Fax, CustDistrict, CustState and ErrorMsg.
        /// </summary>
        [DataMember]
        public virtual string AcctNum
        {
            get;
            set;
        }


        [DataMember]
        public virtual string FirstName
        {
            get;
            set;
        }


        [DataMember]
        public virtual string MiddleInitial
        {
            get;
            set;
        }


        [DataMember]
        public virtual string LastName
        {
            get;
            set;
        }


        [DataMember]
        public virtual string Title
        {
            get;
            set;
        }


        [DataMember]
        public virtual string CustAddress
        {
            get;
            set;
        }


        [DataMember]
        public virtual string CustCity
        {
            get;
            set;
        }


        [DataMember]
        public virtual string CustZip
        {
            get;
            set;
        }


        [DataMember]
        public virtual string HomePhone
        {
            get;
            set;
        }


        [DataMember]
        public virtual string WorkPhone
        {
            get;
            set;
        }


        [DataMember]
        public virtual string OtherPhone
        {
            get;
            set;
        }


        [DataMember]
        public virtual string Comments
        {
            get;
            set;
        }


        [DataMember]
        public virtual string AcctType
        {
            get;
            set;
        }


        [DataMember]
        public virtual string AptNum
        {
            get;
            set;
        }


        [DataMember]
        public virtual string Email
        {
            get;
            set;
        }


        [DataMember]
        public virtual string CellPhone
        {
            get;
            set;
        }


        [DataMember]
        public virtual string Fax
        {
            get;
            set;
        }


        [DataMember]
        public virtual string CustDistrict
        {
            get;
            set;
        }


        [DataMember]
        public virtual string CustState
        {
            get;
            set;
        }


        /// <summary>
        /// ErrorMsg is the only member with no matching constant in CwColumnNames.
        /// </summary>
        [DataMember]
        public virtual string ErrorMsg
        {
            get;
            set;
        }


    }
}
