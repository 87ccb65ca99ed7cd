/*
 * Defines the data-contract shapes for a payment submitted through a portal: a payment header
 * carrying company, customer and location identifiers, amounts and fees, payment method and
 * source, gateway vendor and an optional list of further accounts, plus a small account record
 * used in that list. Both types are plain property bags over private fields, and the only computed
 * member is the total that adds amount, service fee and service fee tax. The payment type
 * implements IExtensibleDataObject, so data-contract members it does not recognise survive a
 * deserialize and serialize round trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway
{
    /// <summary>
    /// Marked both [Serializable] and [DataContract]: data-contract serializers use only the
    /// [DataMember] properties, while field-based serialization walks the private fields below
    /// instead.
    /// </summary>
    [Serializable()]
    [DataContract()]
    public class PortalPayment : IExtensibleDataObject
    {
        #region Members

        private int _companyID;
        private int _customerID;
        private int _locationID;
        private string _accountNo;
        private string _locationNo;
        private CylavelAuthorization _authorization;
        private CylavelPaymentDistribution _distribution;
        private CylavelPaymentSource _source;
        private CylavelPaymentMethod _method;
        private string _otherNo;
        /// <summary>
        /// Stays DateTime.MinValue when never assigned, since the constructor sets nothing.
        /// </summary>
        private DateTime _paymentDate;
        private decimal _serviceFee;
        private decimal _paymentAmount;
        private CylavelPaymentDetailType _paymentDetailType;
        private int _userIdNo;
        private string _testMode;
        private CylavelPaymentGatewayVendors _vendor;
        private decimal _serviceFeeTax;
        private string _companyName;
        private string _userAgent;
        /// <summary>
        /// The constructor does not create this list, so Accounts is null until a caller or the
        /// deserializer assigns one, and readers must handle null.
        /// </summary>
        private List<PortalPaymentAccount> _accounts;
        private string _comments;
        private decimal _thirdPartyFee;
        private string _relayClientName;

        /// <summary>
        /// Kept out of field-based serialization; it only holds unknown members captured by the
        /// data-contract serializer through ExtensionData.
        /// </summary>
        [NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject _extensionData;

        #endregion

        #region Properties

        /// <summary>
        /// Properties from here through TestMode are virtual so a subclass can override them; those
        /// from ServiceFeeTax onward are not.
        /// </summary>
        [DataMember()]
        public virtual int LocationID
        {
            get { return _locationID; }
            set { _locationID = value; }
        }

        [DataMember()]
        public virtual int CompanyID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }

        [DataMember()]
        public virtual string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        [DataMember()]
        public virtual int CustomerID
        {
            get { return _customerID; }
            set { _customerID = value; }
        }

        [DataMember()]
        public virtual string AccountNo
        {
            get { return _accountNo; }
            set { _accountNo = value; }
        }

        [DataMember()]
        public virtual string LocationNo
        {
            get { return _locationNo; }
            set { _locationNo = value; }
        }

        [DataMember()]
        public virtual CylavelPaymentMethod Method
        {
            get { return _method; }
            set { _method = value; }
        }

        [DataMember()]
        public virtual CylavelPaymentSource Source
        {
            get { return _source; }
            set { _source = value; }
        }

        [DataMember()]
        public virtual CylavelPaymentDistribution PaymentDistribution
        {
            get { return _distribution; }
            set { _distribution = value; }
        }

        [DataMember()]
        public virtual CylavelAuthorization Authorization
        {
            get { return _authorization; }
            set { _authorization = value; }
        }

        [DataMember()]
        public virtual string OtherNo
        {
            get { return _otherNo; }
            set { _otherNo = value; }
        }

        [DataMember()]
        public virtual decimal PaymentAmount
        {
            get { return _paymentAmount; }
            set { _paymentAmount = value; }
        }

        [DataMember()]
        public virtual decimal ServiceFee
        {
            get { return _serviceFee; }
            set { _serviceFee = value; }
        }

        [DataMember()]
        public virtual DateTime PaymentDate
        {
            get { return _paymentDate; }
            set { _paymentDate = value; }
        }

        [DataMember()]
        public virtual CylavelPaymentDetailType PaymentDetailType
        {
            get { return _paymentDetailType; }
            set { _paymentDetailType = value; }
        }

        [DataMember()]
        public virtual int UserIdNo
        {
            get { return _userIdNo; }
            set { _userIdNo = value; }
        }

        [DataMember()]
        public virtual string TestMode
        {
            get { return _testMode; }
            set { _testMode = value; }
        }

        [DataMember()]
        public decimal ServiceFeeTax
        {
            get { return _serviceFeeTax; }
            set { _serviceFeeTax = value; }
        }

        [DataMember()]
        public CylavelPaymentGatewayVendors Vendor
        {
            get { return _vendor; }
            set { _vendor = value; }
        }

        [DataMember()]
        public string UserAgent
        {
            get { return _userAgent; }
            set { _userAgent = value; }
        }

        [DataMember()]
        public List<PortalPaymentAccount> Accounts
        {
            get { return _accounts; }
            set { _accounts = value; }
        }

        [DataMember()]
        public string Comments
        {
            get { return _comments; }
            set { _comments = value; }
        }

        [DataMember()]
        public decimal ThirdPartyFee
        {
            get { return _thirdPartyFee; }
            set { _thirdPartyFee = value; }
        }

        [DataMember()]
        public string RelayClientName
        {
            get { return _relayClientName; }
            set { _relayClientName = value; }
        }

        /// <summary>
        /// Nullable, so a payment without a registration identifier serializes as null rather than
        /// Guid.Empty.
        /// </summary>
        [DataMember()]
        public Guid? PaymentRegistrationID { get; set; }

        /// <summary>
        /// Not a [DataMember], so it is computed on each read and never serialized. ThirdPartyFee
        /// is not part of the sum. Example: amount 100.00, fee 2.50 and fee tax 0.20 give 102.70.
        /// Decimal addition throws OverflowException on overflow, and the catch turns that into
        /// 0.00.
        /// </summary>
        public decimal TotalPaymentAmount
        {
            get
            {
                try
                {
                    return this.PaymentAmount + this.ServiceFee + this.ServiceFeeTax;
                }
                catch
                {
                    return 0.00M;
                }
            }
        }
        #endregion

        #region Implementation of IExtensibleDataObject

        /// <summary>
        /// The data-contract serializer fills this during deserialization and writes it back out
        /// when serializing, carrying members this class does not declare.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return _extensionData;
            }
            set
            {
                _extensionData = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves all fields at their defaults: zero amounts and IDs, null strings, null Accounts
        /// and a MinValue date.
        /// </summary>
        public PortalPayment()
        {

        }

        /// <summary>
        /// Serialized like the other [DataMember] properties even though it sits in the
        /// constructors region.
        /// </summary>
        [DataMember()]
        public PaymentWorkflowType PaymentWorkflowType { get; set; }
        #endregion
    }

    /// <summary>
    /// One entry in PortalPayment.Accounts, repeating the customer, location and account
    /// identifiers of the header. It does not implement IExtensibleDataObject, so unknown
    /// data-contract members are dropped when it is deserialized.
    /// </summary>
    [Serializable()]
    [DataContract()]
    public class PortalPaymentAccount
    {
        #region Members

        private int _customerID;
        private int _locationID;
        private string _accountNo;
        private string _locationNo;

        #endregion

        #region Properties

        [DataMember()]
        public virtual int CustomerID
        {
            get { return _customerID; }
            set { _customerID = value; }
        }

        [DataMember()]
        public virtual int LocationID
        {
            get { return _locationID; }
            set { _locationID = value; }
        }

        [DataMember()]
        public virtual string AccountNo
        {
            get { return _accountNo; }
            set { _accountNo = value; }
        }

        [DataMember()]
        public virtual string LocationNo
        {
            get { return _locationNo; }
            set { _locationNo = value; }
        }

        #endregion
    }

}
