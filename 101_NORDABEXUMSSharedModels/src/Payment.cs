using System;
using System.Runtime.Serialization;
using RecPay = NORDABEX.UMS.Shared.Models.Payments;
using System.Xml.Serialization;
using NORDABEX.UMS.Shared.Models.Utils.Extensions;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// Payment class, stores a payment
    /// </summary>
    [Serializable()]
    [DataContract]
    public class Payment : ModelBase
    {
        #region Properties

        /// <summary>
        /// Payment Master ID
        /// </summary>
        [DataMember]
        public virtual long PayMasterID
        {
            // PayMasterID shares LongModelID with PayTranID below, so setting one overwrites the
            // other.
            get { return LongModelID; }
            set { LongModelID = value; }
        }

        /// <summary>
        /// The tenders that make up this payment; the constructor sets this to an empty collection,
        /// so it is never null on a new Payment.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<PayMethodDetail> PayMethodDetails { get; set; }

        /// <summary>
        /// The per-account transactions this payment is spread over; it also starts as an empty
        /// collection, not null.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<PayTran> PayTrans { get; set; }
        
        /// <summary>
        /// the amount of the payment
        /// </summary>
        [DataMember]
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// the customer who made the payment
        /// </summary>
        [DataMember]
        public virtual NORDABEX.UMS.Shared.Models.Customer CustomerSource { get; set; }

        /// <summary>
        /// whether or not this is a bill group payment
        /// </summary>
        [DataMember]
        public virtual bool IsBillGroupPayment { get; set; }

        /// <summary>
        /// the payment receipt
        /// </summary>
        [DataMember]
        public virtual NORDABEX.UMS.Shared.Models.PaymentReceipt Receipt { get; set; }

        /// <summary>
        /// the machine the payment was made on
        /// </summary>
        [DataMember]
        public virtual Machine Machine { get; set; }

        /// <summary>
        /// the payment source
        /// </summary>
        [DataMember]
        public virtual NORDABEX.UMS.Shared.Models.PaymentSource PaymentSource { get; set; }

        /// <summary>
        /// the batch the payment is in
        /// </summary>
        [DataMember]
        public virtual Batch Batch { get; set; }

        /// <summary>
        /// the payment details for the payment
        /// </summary>
        [DataMember]
        public virtual NORDABEX.UMS.Shared.Models.PaymentDetailType PaymentDetailType { get; set; }

        /// <summary>
        /// the payment distribution
        /// </summary>
        [DataMember]
        public virtual PayDistribution Distribution { get; set; }
        
        /// <summary>
        /// Recur Pay ID
        /// </summary>
        [DataMember]
        public virtual int RecurPayID { get; set; }

        /// <summary>
        /// Payment Identifier
        /// </summary>
        [DataMember]
        public virtual int PayIdentifier { get; set; }

        /// <summary>
        /// the payment date
        /// </summary>
        [DataMember]
        public virtual DateTime PaymentDate { get; set; }

        /// <summary>
        /// Date the payment was created
        /// </summary>
        [DataMember]
        public virtual DateTime DateCreated { get; set; }

        /// <summary>
        /// Date the payment was altered
        /// </summary>
        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        /// <summary>
        /// the user who created the payment
        /// </summary>
        [DataMember]
        public virtual User UserCreated { get; set; }

        /// <summary>
        /// the user who altered the payment
        /// </summary>
        [DataMember]
        public virtual User UserAltered { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Payment Constructor
        /// </summary>
        public Payment()
        {
            // Reference members are filled in here so code reading a new Payment can follow
            // UserCreated, Batch, Machine or Receipt without a null check.
            UserCreated = new User();
            UserAltered = new User();
            // The enum-like members start at their None value, and RecurPayID and PayIdentifier at
            // zero, meaning no distribution, source, detail type or recurring link is chosen yet.
            Distribution = PayDistribution.None;
            PaymentDetailType = PaymentDetailType.None;
            Batch = new Batch();
            PaymentSource = PaymentSource.None;
            Machine = new Machine();
            Receipt = new PaymentReceipt();
            PayTrans = new ModelCollection<PayTran>();
            PayMethodDetails = new ModelCollection<PayMethodDetail>();
            RecurPayID = 0;
            PayIdentifier = 0;

        }


        #endregion

        #region Backup Goodness

        /// <summary>
        /// These fields back the transaction-level members below; the constructor does not set
        /// them, so Account, PayMethod, Authorization, CardPayment and ECheckPayment stay null
        /// until assigned.
        /// </summary>
        private Account actAccount;
        private PayMethod pmdPayMethod;
        private PayDistribution pmtDistribution;
        private decimal decAmount;
        private decimal decServiceFee;
        private PaymentAuthorization pazAuthorization;
        private int intRecPayID;
        private String strOtherNo;
        private CardPayment cptCardPayment;
        private ECheckPayment ecpPayment;
        private String strComments;

        /// <summary>
        /// PayTranID reads and writes the same LongModelID as PayMasterID, so within one Payment
        /// the two always hold the same number.
        /// </summary>
        [DataMember]
        public virtual long PayTranID
        {
            get { return LongModelID; }
            set { LongModelID = value; }
        }

        /// <summary>
        /// Tran Account
        /// </summary>
        [DataMember]
        public virtual Account Account
        {
            get { return actAccount; }
            set { actAccount = value; }
        }

        /// <summary>
        /// Pay Method
        /// </summary>
        [DataMember]
        public virtual PayMethod PayMethod
        {
            get { return pmdPayMethod; }
            set { pmdPayMethod = value; }
        }

        /// <summary>
        /// Tran Payment Distribution
        /// </summary>
        [DataMember]
        public virtual PayDistribution PaymentDistribution
        {
            get { return pmtDistribution; }
            set { pmtDistribution = value; }
        }

        /// <summary>
        /// Tran Amount
        /// </summary>
        [DataMember]
        public virtual decimal PaymentAmount
        {
            get { return decAmount; }
            set { decAmount = value; }
        }

        /// <summary>
        /// Tran Service Fee.
        /// </summary>
        [DataMember]
        public virtual decimal ServiceFee
        {
            get { return decServiceFee; }
            set { decServiceFee = value; }
        }

        /// <summary>
        /// Tran Authorization
        /// </summary>
        [DataMember]
        public virtual PaymentAuthorization Authorization
        {
            get { return pazAuthorization; }
            set { pazAuthorization = value; }
        }

        /// <summary>
        /// Recurring Payment ID
        /// </summary>
        [DataMember]
        public virtual int RecurringPaymentID
        {
            get { return intRecPayID; }
            set { intRecPayID = value; }
        }

        /// <summary>
        /// Tran Other Number
        /// </summary>
        [DataMember]
        public virtual string OtherNo
        {
            get { return strOtherNo; }
            set { strOtherNo = value; }
        }

        /// <summary>
        /// Tran Card Payment
        /// </summary>
        [DataMember]
        public virtual CardPayment CardPayment
        {
            get { return cptCardPayment; }
            set { cptCardPayment = value; }
        }

        /// <summary>
        /// Tran ECheck Payment
        /// </summary>
        [DataMember]
        public virtual ECheckPayment ECheckPayment
        {
            get { return ecpPayment; }
            set { ecpPayment = value; }
        }

        /// <summary>
        /// Tran Comments
        /// </summary>
        [DataMember]
        public virtual string Comments
        {
            get { return strComments; }
            set { strComments = value; }
        }

        #endregion
    }
}
