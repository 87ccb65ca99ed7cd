using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// PaymentDetail class that implements the ModelBase class
    /// </summary>
    [Serializable()]
    [DataContract]
    public class PaymentDetail : ModelBase
    {
        #region Properties

        /// <summary>
        /// the Service
        /// </summary>
        [DataMember]
        public virtual Service Service
        {
            // Service starts null; each decimal below starts at 0 and is taken as given, without
            // rounding or range checks.
            get { return svcService; }
            set { svcService = value; }
        }

        /// <summary>
        /// Actual amount of the service for the period - Prepay, Discount - Interest - Delay
        /// </summary>
        [DataMember]
        public virtual decimal ActualBalance
        {
            // By the summary, for example a 100.00 charge with 5.00 discount and 2.00 interest
            // gives 100.00 - 5.00 + 2.00 = 97.00.
            get { return decActBalance; }
            set { decActBalance = value; }
        }

        /// <summary>
        /// Balance of the Service
        /// </summary>
        [DataMember]
        public virtual decimal Balance
        {
            get { return decBalance; }
            set { decBalance = value; }
        }

        /// <summary>
        /// Discount eligibility remaining for this service
        /// </summary>
        [DataMember]
        public virtual decimal Discount
        {
            get { return decDiscount; }
            set { decDiscount = value; }
        }
        /// <summary>
        /// Interest remaining on this service
        /// </summary>
        [DataMember]
        public virtual decimal Interest
        {
            get { return decInterest; }
            set { decInterest = value; }
        }

        /// <summary>
        /// Amount that is applied to this service
        /// </summary>
        [DataMember]
        public virtual decimal AppliedAmount
        {
            get { return decAppliedAmount; }
            set { decAppliedAmount = value; }
        }

        /// <summary>
        /// Service Fee
        /// </summary>
        [DataMember]
        public virtual decimal ServiceFee
        {
            get { return decServiceFee; }
            set { decServiceFee = value; }
        }

        /// <summary>
        /// Service Fee Tax
        /// </summary>
        [DataMember]
        public virtual decimal ServiceFeeTax
        {
            get { return decServiceFeeTax; }
            set { decServiceFeeTax = value; }
        }

        /// <summary>
        /// Total balance of the account
        /// </summary>
        [DataMember]
        public virtual decimal TotalBalance
        {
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
        #endregion

        #region Backup Goodness

        /// <summary>
        /// Backing fields for the per-service figures; none is set in a constructor, so Service
        /// starts null and the decimals start at 0.
        /// </summary>
        private Service svcService;
        private decimal decActBalance;
        private decimal decBalance;
        private decimal decDiscount;
        private decimal decInterest;
        private decimal decAppliedAmount;
        private decimal decServiceFee;
        private decimal decServiceFeeTax;
        private decimal decTotalBalance;
        private decimal decCurrentDue;
        #endregion
    }
}
