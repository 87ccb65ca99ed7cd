/*
 * Carries a payment card's type, holder name, number, last-four text, verification value, expiry
 * month and year, billing address and alteration stamps as a data contract, with CardID kept in
 * the inherited ModelID.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    [Serializable()]
    [DataContract()]
    public class Card : ModelBase
    {
        #region Fields...

        string strCardNumber;

        #endregion Fields...

        #region Properties...

        [DataMember()]
        public virtual int CardID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember()]
        public virtual CardType CardType { get; set; }

        [DataMember()]
        public virtual string NameOnCard { get; set; }

        [DataMember()]
        public virtual string CardNumber
        {
            get { return this.strCardNumber; }
            set { this.strCardNumber = value; }
        }

        /// <summary>
        /// Card4 is stored on its own and is not taken from CardNumber, so the two stay in step
        /// only if whoever sets them keeps them so.
        /// </summary>
        [DataMember()]
        public virtual string Card4 { get; set; }

        [DataMember()]
        public virtual string VerificationNo { get; set; }

        /// <summary>
        /// Month and Year are bytes, so each holds 0 to 255, and no setter checks them.
        /// </summary>
        [DataMember()]
        public virtual byte Month { get; set; }

        [DataMember()]
        public virtual byte Year { get; set; }

        [DataMember()]
        public virtual Address BillingAddress { get; set; }

        #endregion Properties...

        [DataMember()]
        public virtual DateTime DateAltered { get; set; }

        [DataMember()]
        public virtual DateTime UserAltered { get; set; }
    }
}
