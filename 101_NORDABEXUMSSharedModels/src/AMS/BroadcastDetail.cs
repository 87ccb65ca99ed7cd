/*
 * Holds the data for one recipient of one broadcast as a flat, serializable record. It carries
 * identifiers, the contact numbers, company and customer naming, location address parts, balance
 * and due-date figures, and delivery tracking such as status, attempts and completion. Nothing in
 * the class computes or checks values; every field is set from outside. The inherited ModelBase
 * stores the record's own key.
 */
using NORDABEX.UMS.Shared.Models.Common;

using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    [Serializable]
    [DataContract]
    public class BroadcastDetail : ModelBase
    {
        /// <summary>
        /// BroadcastDetailID reads and writes the inherited LongModelID. Setting either one changes
        /// the value both return.
        /// </summary>
        [DataMember]
        public Int64 BroadcastDetailID
        {
            get { return this.LongModelID; }
            set { this.LongModelID = value; }
        }

        [DataMember]
        public int BroadcastID { get; set; }

        /// <summary>
        /// Nullable, so an unassigned value reads as null rather than 0. It is a 32-bit int, unlike
        /// the 64-bit BroadcastDetailID.
        /// </summary>
        [DataMember]
        public int? MsgSystemBroadcastDetailID { get; set; }

        /// <summary>
        /// SMSPhoneNumber and PhoneNumber are independent strings; the class does not copy one into
        /// the other.
        /// </summary>
        [DataMember]
        public string SMSPhoneNumber { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Each FieldName tag in this class repeats its property's own name exactly. The keys,
        /// contact numbers and tracking fields carry no tag.
        /// </summary>
        [DataMember]
        [FieldName("CompanyPhoneNo")]
        public string CompanyPhoneNo { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        [FieldName("CompanyName")]
        public string CompanyName { get; set; }

        [DataMember]
        [FieldName("AccountNumber")]
        public string AccountNumber { get; set; }

        [DataMember]
        [FieldName("BillPaymentURL")]
        public string BillPaymentURL { get; set; }

        [DataMember]
        [FieldName("CustomerCareEmail")]
        public string CustomerCareEmail { get; set; }

        [DataMember]
        [FieldName("FirstName")]
        public string FirstName { get; set; }

        [DataMember]
        [FieldName("LastName")]
        public string LastName { get; set; }

        [DataMember]
        [FieldName("CustomerName")]
        public string CustomerName { get; set; }

        /// <summary>
        /// These six customer-name variants sit beside CustomerName as separate strings. Nothing
        /// here derives one from another, so whoever fills the object must set each one.
        /// </summary>
        [DataMember]
        [FieldName("CustomerNameTitleFirstMLastSuffix")]
        public string CustomerNameTitleFirstMLastSuffix { get; set; }

        [DataMember]
        [FieldName("CustomerNameFLast")]
        public string CustomerNameFLast { get; set; }

        [DataMember]
        [FieldName("CustomerNameLastFirstMSuffix")]
        public string CustomerNameLastFirstMSuffix { get; set; }

        [DataMember]
        [FieldName("CustomerNameLastFirst")]
        public string CustomerNameLastFirst { get; set; }

        [DataMember]
        [FieldName("CustomerNameLastF")]
        public string CustomerNameLastF { get; set; }

        [DataMember]
        [FieldName("CustomerNameFirstLast")]
        public string CustomerNameFirstLast { get; set; }

        [DataMember]
        [FieldName("LocationNumber")]
        public string LocationNumber { get; set; }

        [DataMember]
        [FieldName("StreetNumber")]
        public string StreetNumber { get; set; }

        [DataMember]
        [FieldName("StreetName")]
        public string StreetName { get; set; }

        /// <summary>
        /// ServiceAddress, LocationAddress, LocationAddress2 and LocationAddress3 are independent
        /// strings. They are not assembled from the street, building or unit fields.
        /// </summary>
        [DataMember]
        [FieldName("ServiceAddress")]
        public string ServiceAddress { get; set; }

        [DataMember]
        [FieldName("LocationAddress")]
        public string LocationAddress { get; set; }

        [DataMember]
        [FieldName("BuildingNumber")]
        public string BuildingNumber { get; set; }

        [DataMember]
        [FieldName("UnitNumber")]
        public string UnitNumber { get; set; }

        [DataMember]
        [FieldName("LocationAddress2")]
        public string LocationAddress2 { get; set; }

        [DataMember]
        [FieldName("LocationAddress3")]
        public string LocationAddress3 { get; set; }

        [DataMember]
        [FieldName("City")]
        public string City { get; set; }

        [DataMember]
        [FieldName("StateAbbreviation")]
        public string StateAbbreviation { get; set; }

        [DataMember]
        [FieldName("ZIPCode")]
        public string ZIPCode { get; set; }

        [DataMember]
        [FieldName("CountryName")]
        public string CountryName { get; set; }

        [DataMember]
        [FieldName("EmailAddress")]
        public string EmailAddress { get; set; }

        [DataMember]
        [FieldName("PasswordFormat")]
        public string PasswordFormat { get; set; }

        /// <summary>
        /// Money fields are decimal? so null (no figure) stays distinct from a real zero. For
        /// example, PastDue = null differs from PastDue = 0m.
        /// </summary>
        [DataMember]
        [FieldName("PastDue")]
        public decimal? PastDue { get; set; }

        [DataMember]
        [FieldName("AccountBalance")]
        public decimal? AccountBalance { get; set; }

        /// <summary>
        /// The dates are nullable. A record with no due or disconnect date keeps null instead of
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        [FieldName("DueBeforeDate")]
        public DateTime? DueBeforeDate { get; set; }

        [DataMember]
        [FieldName("DueDate")]
        public DateTime? DueDate { get; set; }

        [DataMember]
        [FieldName("DisconnectDate")]
        public DateTime? DisconnectDate { get; set; }

        /// <summary>
        /// Not nullable, so an object built without setting it holds the type's default value.
        /// </summary>
        [DataMember]
        public BroadcastDetailStatus BroadcastDetailStatus { get; set; }

        [DataMember]
        public DateTime? BroadcastDate { get; set; }

        /// <summary>
        /// A byte? holds 0 to 255 or null. Adding 1 to 255 wraps to 0 in an unchecked context and
        /// throws OverflowException in a checked one.
        /// </summary>
        [DataMember]
        public byte? Attempts { get; set; }

        [DataMember]
        public int? Seconds { get; set; }

        [DataMember]
        public int? CustomerID { get; set; }

        /// <summary>
        /// Three states: null (not recorded), false or true.
        /// </summary>
        [DataMember]
        public bool? IsComplete { get; set; }

        [DataMember]
        [FieldName("StatementAmountDue")]
        public decimal? StatementAmountDue { get; set; }

        [DataMember]
        [FieldName("AmountDue")]
        public decimal? AmountDue { get; set; }

        /// <summary>
        /// StatementID is a plain long. Left unset, it reads as 0 rather than null, unlike the
        /// nullable IDs.
        /// </summary>
        [DataMember]
        public long StatementID { get; set; }

        [DataMember]
        [FieldName("PaymentAmount")]
        public decimal? PaymentAmount { get; set; }

        [DataMember]
        [FieldName("PaymentDate")]
        public DateTime? PaymentDate { get; set; }

        /// <summary>
        /// PropertyID is non-nullable and defaults to 0. LocationID below is nullable.
        /// </summary>
        [DataMember]
        public int PropertyID { get; set; }

        [DataMember]
        [FieldName("AutoPayResult")]
        public string AutoPayResult { get; set; }

        [DataMember]
        public int? LocationID { get; set; }
    }
}
