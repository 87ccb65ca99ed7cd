using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// Entity classes that define a payment method and its associated detail
    /// </summary>
    [Serializable()]
    [DataContract]
    public class PayMethodDetail : ModelBase
    {
        #region Contructors

        /// <summary>
        /// Leaves every member at its default, so PayMethod, CardPayment, ECheckPayment,
        /// PayAuthorization and UserAltered start null.
        /// </summary>
        public PayMethodDetail()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// the PayMethodDetail ID
        /// </summary>
        [DataMember]
        public virtual long PayMethodDetailID
        {
            // PayMethodDetailID reads and writes LongModelID, while PayMasterID has its own
            // storage and ties this tender to its Payment.
            get { return LongModelID; }
            set { LongModelID = value; }
        }

        /// <summary>
        /// the PayMasterID
        /// </summary>
        [DataMember]
        public virtual long PayMasterID { get; set; }

        /// <summary>
        /// the payment method
        /// </summary>
        [DataMember]
        public virtual NORDABEX.UMS.Shared.Models.PaymentMethod PayMethod { get; set; }

        /// <summary>
        /// description of the payment method
        /// </summary>
        [DataMember]
        public virtual string PayMethodDescription { get; set; }

        /// <summary>
        /// amount the user tendered
        /// </summary>
        [DataMember]
        public virtual decimal AmountTendered { get; set; }

        /// <summary>
        /// amount the user returned (if cash)
        /// </summary>
        [DataMember]
        public virtual decimal AmountReturned { get; set; }

        /// <summary>
        /// the payment reference (check number, etc...)
        /// </summary>
        [DataMember]
        public virtual string Reference { get; set; }

        /// <summary>
        /// this convenience fee applied
        /// </summary>
        [DataMember]
        public virtual decimal ConvFeeApplied { get; set; }

        /// <summary>
        /// the tax on the convenience fee
        /// </summary>
        [DataMember]
        public virtual decimal ConvFeeTaxApplied { get; set; }

        /// <summary>
        /// the card payment
        /// </summary>
        [DataMember]
        public virtual CardPayment CardPayment { get; set; }

        /// <summary>
        /// the echeck payment
        /// </summary>
        [DataMember]
        public virtual ECheckPayment ECheckPayment { get; set; }

        /// <summary>
        /// the payment authorization
        /// </summary>
        [DataMember]
        public virtual PaymentAuthorization PayAuthorization { get; set; }

        /// <summary>
        /// the user who altered the pay method detail
        /// </summary>
        [DataMember]
        public virtual User UserAltered { get; set; }

        /// <summary>
        /// the date the pay method detail was altered
        /// </summary>
        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        /// <summary>
        /// Sits beside PayAuthorization with a different type from the Payments namespace, so both
        /// may be filled and are set on their own.
        /// </summary>
        [DataMember]
        public Payments.Authorization Authorization { get; set; }

        #endregion
    }
}
