/*
 * Carries the details of one customer call as a serializable record: caller name and contact data,
 * address, account number, two free-text fields, the call time, and company, customer, request and
 * incident identifiers. Every member is a private field with a get/set property, except AccountNo,
 * which reads the same field as AcctNum. It derives from ModelBase and is marked for both binary
 * and data-contract serialization.
 */
using NORDABEX.UMS.Common.Cityworks.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [System.Serializable()]
    [DataContract]
    public class CwCustomerCall : ModelBase
    {
        /// <summary>
        /// Request and incident numbers are decimals and the company and customer ids are ints, so
        /// unset values read as 0 rather than null. Strings start as null, and DateTimeCall starts
        /// as DateTime.MinValue.
        /// </summary>
        private decimal _incidentNum;
        private decimal _requestId;
        private string _firstName;
        private string _middleInitial;
        private string _lastName;
        private string _title;
        private string _acctNum;
        private string _custAddress;
        private string _custCity;
        private string _custZip;
        private string _homePhone;
        private string _workPhone;
        /// <summary>
        /// Binary serialization records these private field names, so renaming a field changes
        /// binary-serialized data even when the property name stays the same.
        /// </summary>
        private string _custAddType;
        private string _comments;
        private string _aptNum;
        private string _email;
        private string _employee;
        private string _cellPhone;
        private string _text1;
        private string _text2;
        private System.DateTime _dateTimeCall;
        private int _customerID;
        private int _companyID;

        /// <summary>
        /// Data-contract serialization writes members by name in alphabetical order unless an Order
        /// is set. The declaration order of these properties therefore does not affect the output,
        /// but renaming a property does.
        /// </summary>
        [DataMember]
        public int CompanyID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }

        [DataMember]
        public int CustomerID
        {
            get { return _customerID; }
            set { _customerID = value; }
        }
        /// <summary>
        /// Read-only alias of AcctNum over the same _acctNum field, so setting AcctNum changes it
        /// too. Without [DataMember] it is left out of data-contract output, while binary
        /// serialization still carries the value through _acctNum.
        /// </summary>
        public string AccountNo
        {
            get { return _acctNum; }
        }

        [DataMember]
        public System.DateTime DateTimeCall
        {
            get { return _dateTimeCall; }
            set { _dateTimeCall = value; }
        }

        [DataMember]
        public string Text2
        {
            get { return _text2; }
            set { _text2 = value; }
        }

        [DataMember]
        public string Text1
        {
            get { return _text1; }
            set { _text1 = value; }
        }

        [DataMember]
        public string CellPhone
        {
            get { return _cellPhone; }
            set { _cellPhone = value; }
        }

        [DataMember]
        public string Employee
        {
            get { return _employee; }
            set { _employee = value; }
        }

        [DataMember]
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        [DataMember]
        public string AptNum
        {
            get { return _aptNum; }
            set { _aptNum = value; }
        }

        [DataMember]
        public string Comments
        {
            get { return _comments; }
            set { _comments = value; }
        }

        [DataMember]
        public string CustAddType
        {
            get { return _custAddType; }
            set { _custAddType = value; }
        }

        [DataMember]
        public string WorkPhone
        {
            get { return _workPhone; }
            set { _workPhone = value; }
        }

        [DataMember]
        public string HomePhone
        {
            get { return _homePhone; }
            set { _homePhone = value; }
        }

        [DataMember]
        public string CustZip
        {
            get { return _custZip; }
            set { _custZip = value; }
        }

        [DataMember]
        public string CustCity
        {
            get { return _custCity; }
            set { _custCity = value; }
        }

        [DataMember]
        public string CustAddress
        {
            get { return _custAddress; }
            set { _custAddress = value; }
        }

        [DataMember]
        public string AcctNum
        {
            get { return _acctNum; }
            set { _acctNum = value; }
        }

        [DataMember]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [DataMember]
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        [DataMember]
        public string MiddleInitial
        {
            get { return _middleInitial; }
            set { _middleInitial = value; }
        }

        [DataMember]
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        [DataMember]
        public decimal RequestId
        {
            get { return _requestId; }
            set { _requestId = value; }
        }

        [DataMember]
        public decimal IncidentNum
        {
            get { return _incidentNum; }
            set { _incidentNum = value; }
        }
    }
}
