/*
 * Data contract for a stored pair of customer and payment token strings, with the creating user
 * and creation date. PaymentTokenID is stored in the inherited ModelID. CreditCardPaymentEntry
 * carries the same two token strings as separate properties.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments.RecurringPayments
{
    /// <summary>
    /// Corresponds to the RecurringPaymentToken class in the BLL.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RecurringPaymentToken : ModelBase
    {
        #region Public Properties

        [DataMember]
        public int PaymentTokenID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public string CustomerToken { get; set; }

        [DataMember]
        public string PaymentToken { get; set; }

        [DataMember]
        public User UserCreated { get; set; }

        [DataMember]
        public DateTime DateCreated { get; set; }

        #endregion
    }
}
