/*
 * Holds one property record as a serializable data contract. It carries a name, code, logo bytes,
 * contact details, address parts with State, County and Country objects, billing and e-bill
 * settings, payoff and fee overrides, and payment limits. Unlike most models here, it does not
 * derive from ModelBase and keeps its own PropertyID as an auto-property. Every member is a plain
 * get/set with no checks, so any rules between fields are left to the code that fills and reads
 * the object.
 */
using NORDABEX.Shared.Models;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// 
    /// A wrapper class that will hold all info
    /// about the property (Apartment, Townhouse, Subdivision, etc.)
    /// and how it relates to the vendor (client)
    /// 
    /// Verion 1.1
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class Property
    {
        #region Constructor
        public Property() 
        {
        }
        #endregion Constructor

        #region Properties

        [DataMember]
        public int PropertyID { get; set; }

        [DataMember]
        public string PropertyName { get; set; }

        [DataMember]
        public byte[] Logo { get; set; }

        [DataMember]
        public Company Company { get; set; }

        [DataMember]
        public string PropertyCode { get; set; }

        [DataMember]
        public string ContactName { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string PhoneNo { get; set; }

        /// <summary>
        /// IsActive is a nullable bool, so it has three states: true, false, or null when no value
        /// was given. Callers must handle null separately from false; IsOverrideFeeDistribution and
        /// DoNotAcceptPayments work the same way.
        /// </summary>
        [DataMember]
        public bool? IsActive { get; set; }

        [DataMember]
        public string StreetName { get; set; }

        [DataMember]
        public string Address1 { get; set; }

        [DataMember]
        public string Address2 { get; set; }

        [DataMember]
        public string Zip { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public State State { get; set; }

        [DataMember]
        public County County { get; set; }

        [DataMember]
        public Country Country { get; set; }

        [DataMember]
        public decimal OnlineFinalBillFee { get; set; }

        [DataMember]
        public string FaxNo { get; set; }

        [DataMember]
        public string Folder { get; set; }

        [DataMember]
        public bool IsRequireApproval { get; set; }

        /// <summary>
        /// As a non-nullable DateTime, PropertyStmtDate reads as DateTime.MinValue until set, so an
        /// unset date cannot be told apart from that value.
        /// </summary>
        [DataMember]
        public DateTime PropertyStmtDate { get; set; }

        [DataMember]
        public bool IsBillOnly { get; set; }

        [DataMember]
        public EbillType EbillType { get; set; }

        [DataMember]
        public EbillPasswordType EbillPasswordType { get; set; }

        [DataMember]
        public string BillingURL { get; set; }

        [DataMember]
        public bool IsOverrideEbill { get; set; }

        [DataMember]
        public bool IsOverridePayoff { get; set; }

        [DataMember]
        public PayoffPriority PayoffPriority { get; set; }

        [DataMember]
        public bool? IsOverrideFeeDistribution { get; set; }

        /// <summary>
        /// CashOnlyAfter and CashOnlyAfterDisconnects are nullable ints; null means no value was
        /// set, which differs from 0.
        /// </summary>
        [DataMember]
        public int? CashOnlyAfter { get; set; }

        [DataMember]
        public int? CashOnlyAfterDisconnects { get; set; }

        [DataMember]
        public bool? DoNotAcceptPayments { get; set; }

        /// <summary>
        /// Gateways carries no DataMember attribute, so DataContractSerializer leaves it out. It
        /// has no initializer, so it is null after such deserialization until code assigns it.
        /// </summary>
        public List<Gateway> Gateways { get; set; }

        [DataMember]
        /// <summary>
        /// Logic for this setting is at the database and ums level, 
        /// noting here for completeness.
        /// </summary>
        public bool WillEmailOnShutOffPayment { get; set; }

        [DataMember]
        /// <summary>
        /// Logic for this setting is at the database and ums level, 
        /// noting here for completeness.
        /// </summary>
        public bool WillEmailOnAutoPaySignUp { get; set; }
        #endregion Properties
    }
}
