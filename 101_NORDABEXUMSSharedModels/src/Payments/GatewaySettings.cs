/*
 * Serializable connection settings for a payment gateway: credentials, primary and secondary
 * hosts, merchant, location, form and account identifiers, and test-mode flags. Equality is
 * value-based over every property. The byte-array password is compared element by element, and the
 * nullable customer-database flag is compared including whether it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    [DataContract]
    [Serializable]
    public class GatewaySettings
    {
        #region Properties

        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public byte[] Password { get; set; }
        [DataMember]
        public string HostAddress { get; set; }
        [DataMember]
        public string SecondaryHostAddress { get; set; }
        [DataMember]
        public string MerchantID { get; set; }
        [DataMember]
        public string LocationID { get; set; }
        [DataMember]
        public int FormID { get; set; }
        [DataMember]
        public int StoreFormID { get; set; }
        [DataMember]
        public bool TestMode { get; set; }
        [DataMember]
        public bool? UseCustomerDatabase { get; set; }
        [DataMember]
        public string PublicClientKey { get; set; }
        [DataMember]
        public string AccountID { get; set; }
        [DataMember]
        public string TestAccountID { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Two settings are equal only when every listed property matches; string properties use
        /// ordinal comparison through ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null or an object of another type is never equal; a subclass instance passes the is
            // check and is compared field by field.
            if (obj == null || !(obj is GatewaySettings))
            {
                return false;
            }

            GatewaySettings temp = (GatewaySettings)obj;

            // Passwords match when both are null, or both hold the same bytes in the same order,
            // so a null password and an empty array differ. UseCustomerDatabase must agree on both
            // its value and HasValue, so null differs from false even though GetValueOrDefault
            // returns false for both.
            if(this.UserName == temp.UserName
                && ((this.Password == null && temp.Password == null) || (this.Password != null && temp.Password != null && this.Password.SequenceEqual(temp.Password)))
                && this.HostAddress == temp.HostAddress
                && this.SecondaryHostAddress == temp.SecondaryHostAddress
                && this.MerchantID == temp.MerchantID
                && this.LocationID == temp.LocationID 
                && this.FormID == temp.FormID 
                && this.StoreFormID == temp.StoreFormID 
                && this.PublicClientKey == temp.PublicClientKey 
                && this.AccountID == temp.AccountID 
                && this.TestAccountID == temp.TestAccountID
                && this.TestMode == temp.TestMode
                && this.UseCustomerDatabase.GetValueOrDefault() == temp.UseCustomerDatabase.GetValueOrDefault() &&  this.UseCustomerDatabase.HasValue == temp.UseCustomerDatabase.HasValue) 
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }
}
