using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Limit options for reviewing the customer contact wizard. They are mostly independent bool
    /// flags, plus a date range, regions and streets as strings, and the channels Email, SMS and
    /// Robocall.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CustomerContactWizardReviewLimitOption : LimitOption
    {
        public CustomerContactWizardReviewLimitOption()
        {

        }

        /// <summary>
        /// The status flags are separate bools, not one enum. Any mix can be set at once, including
        /// IsAll together with the others.
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsInActive { get; set; }

        [DataMember]
        public bool IsCurrent { get; set; }

        [DataMember]
        public bool IsWaiting { get; set; }

        [DataMember]
        public bool IsFinal { get; set; }

        [DataMember]
        public bool IsAll { get; set; }

        [DataMember]
        public bool IsNewCustomer { get; set; }

        /// <summary>
        /// Both dates are non-nullable and default to DateTime.MinValue when unset.
        /// </summary>
        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        [DataMember]
        public bool IsBankruptCustomer { get; set; }

        [DataMember]
        public bool WillEmailBill { get; set; }

        [DataMember]
        public bool IncludeContacts { get; set; }

        [DataMember]
        public bool IncludeOwner { get; set; }

        /// <summary>
        /// Regions and Streets are single strings, not collections. Any list of several values has
        /// to be packed into the text.
        /// </summary>
        [DataMember]
        public string Regions { get; set; }

        [DataMember]
        public string Streets { get; set; }

        [DataMember]
        public bool IsEmail { get; set; }

        [DataMember]
        public bool IsSMS { get; set; }

        [DataMember]
        public bool IsRobocall { get; set; }
    }
}
