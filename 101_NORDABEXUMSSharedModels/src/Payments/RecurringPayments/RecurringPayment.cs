/*
 * Data contract for a customer's recurring payment setup: the customer, payment method, a pay
 * identifier, a maximum amount, the pay option, a draft and a stored RecurringPaymentToken. It
 * also holds flags for prenotify, IsActive, IncludeCreditBalCust and ChangeAllDraftInfo, plus
 * audit data. RecurPayID is stored in the inherited ModelID, so the two always match. Referenced
 * objects such as Customer, Draft and the token start null, because the class does not create
 * them.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments.RecurringPayments
{
    /// <summary>
    /// Corresponds to the RecurringPayment class in the BLL.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RecurringPayment : ModelBase
    {
        #region Public Properties

        [DataMember]
        public int RecurPayID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public Customer Customer { get; set; }

        [DataMember]
        public PaymentMethod PaymentMethod { get; set; }

        [DataMember]
        public int PayIdentifier { get; set; }

        [DataMember]
        public decimal MaxAmt { get; set; }

        [DataMember]
        public bool WillPrenotify { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public User UserAltered { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IncludeCreditBalCust { get; set; }

        [DataMember]
        public RecurringPayOption RecurringPayOption { get; set; }

        [DataMember]
        public bool ChangeAllDraftInfo { get; set; }

        [DataMember]
        public Draft Draft { get; set; }

        [DataMember]
        public RecurringPaymentToken RecurringPaymentToken { get; set; }

        #endregion

    }
}
