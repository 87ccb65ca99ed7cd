using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// PaymentReceipt class which implements ModelBase
    /// </summary>
    [Serializable()]
    [DataContract]
    public class PaymentReceipt : ModelBase
    {
        #region Constructor

        /// <summary>
        /// UserAltered is created here so a new receipt can be read without a null check; ReceiptNo
        /// is null and the dates are DateTime.MinValue.
        /// </summary>
        public PaymentReceipt()
        {
            UserAltered = new User();
        }

        #endregion

        #region Properties

        /// <summary>
        /// the receipt ID
        /// </summary>
        [DataMember]
        public virtual int ReceiptID
        {
            // ReceiptID is another name for ModelID, so both always hold the same value.
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// the receipt number
        /// </summary>
        [DataMember]
        public virtual string ReceiptNo { get; set; }

        /// <summary>
        /// whether or not the receipt has been printed
        /// </summary>
        [DataMember]
        public virtual bool IsPrinted { get; set; }

        /// <summary>
        /// whether or not the receipt has been emailed
        /// </summary>
        [DataMember]
        public virtual bool IsEmailed { get; set; }

        /// <summary>
        /// the date the receipt was last printed
        /// </summary>
        [DataMember]
        public virtual DateTime DateLastPrinted { get; set; }

        /// <summary>
        /// the user who altered the receipt
        /// </summary>
        [DataMember]
        public virtual User UserAltered { get; set; }

        /// <summary>
        /// the date the payment was altered
        /// </summary>
        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        #endregion
    }
}
