namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One card payment, with the card used and, optionally, the raw swipe data.
    /// </summary>
    [Serializable()]
    [DataContract()]
    public class CardPayment : ModelBase
    {
        #region Fields...

        private decimal decAmount;

        #endregion Fields...

        #region Properties...

        [DataMember()]
        public virtual Card Card { get; set; }

        /// <summary>
        /// Indicates whether the customer was present to swipe the card during a transaction, 
        /// or whether the transaction is remote and the customer’s card is not present.
        /// </summary>
        [DataMember()]
        public virtual bool CardPresent { get; set; }

        /// <summary>
        /// Expected only when CardPresent is true; nothing here enforces that.
        /// </summary>
        [DataMember()]
        public virtual CardSwipeData SwipeData { get; set; }

        /// <summary>
        /// for the historical values
        /// </summary>
        [DataMember()]
        public virtual decimal Amount
        {
            get { return this.decAmount; }
            set { this.decAmount = value; }
        }

        #endregion Properties...
    }
}
