using System;

namespace NORDABEX.UMS.Shared.Models
{
    using System.Runtime.Serialization;

    /// <summary>
    /// PaymentBalance class that implements the ModelBase
    /// </summary>
    [Serializable()]
    [DataContract]
    public class PaymentBalance : ModelBase
    {
        #region Properties

        /// <summary>
        /// Total balance of the account
        /// </summary>
        [DataMember]
        public virtual decimal TotalBalance
        {
            // Every money value here starts at 0 and is stored as given, with no rounding or sign
            // check; ServiceBalance stays null until set.
            get { return decTotalBalance; }
            set { decTotalBalance = value; }
        }

        /// <summary>
        /// the balance of services due now
        /// </summary>
        [DataMember]
        public virtual decimal CurrentDue
        {
            get { return decCurrentDue; }
            set { decCurrentDue = value; }
        }

        /// <summary>
        /// Service Balance
        /// </summary>
        [DataMember]
        public virtual ModelCollection<PaymentDetail> ServiceBalance
        {
            get { return colServiceBalance; }
            set { colServiceBalance = value; }
        }

        /// <summary>
        /// service fee on the payment
        /// </summary>
        [DataMember]
        public virtual decimal ServiceFee
        {
            get { return decServiceFee; }
            set { decServiceFee = value; }
        }

        /// <summary>
        /// service fee tax on the payment
        /// </summary>
        [DataMember]
        public virtual decimal ServiceFeeTax
        {
            get { return decServiceFeeTax; }
            set { decServiceFeeTax = value; }
        }
        
        /// <summary>
        /// unapplied credit for the account
        /// </summary>
        [DataMember]
        public virtual decimal UnappliedCredit
        {
            get { return decUnappliedCredit; }
            set { decUnappliedCredit = value; }
        }

        /// <summary>
        /// error message in case there was one
        /// </summary>
        [DataMember]
        public virtual string ErrorMessage { get; set; }

        #endregion

        #region Backup Goodness

        /// <summary>
        /// Backing fields for the balance figures; there is no constructor, so the collection field
        /// starts null.
        /// </summary>
        private decimal decTotalBalance;
        private decimal decCurrentDue;
        private ModelCollection<PaymentDetail> colServiceBalance;
        private decimal decServiceFee;
        private decimal decServiceFeeTax;
        private decimal decUnappliedCredit;

        #endregion
    }
}
