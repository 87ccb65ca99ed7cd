/*
 * Carries one account's payment details (account and location numbers, customer name and amount)
 * as a data-contract model. AccountID has no field of its own: it reads and writes the ModelID
 * inherited from ModelBase, so the two names always hold the same value.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class AccountPayment : ModelBase
    {
        #region Private Fields

        private string strAccountNo;
        private string strLocationNo;
        private string strCustomerName;        
        /// <summary>
        /// Decimal keeps the amount exact in base ten, so cents do not drift as they would with a
        /// binary floating type.
        /// </summary>
        private decimal _paymentAmount;

        #endregion
        #region Public Properties
        [DataMember]
        public virtual string AccountNo
        {
            get { return strAccountNo; }
            set
            {
                strAccountNo = value;

            }
        }
        [DataMember]
        public virtual string LocationNo
        {
            get { return strLocationNo; }
            set
            {
                strLocationNo = value;

            }
        }
        [DataMember]
        public virtual string CustomerName
        {
            get { return strCustomerName; }
            set
            {
                strCustomerName = value;

            }
        }
            
        [DataMember]
        public virtual decimal PaymentAmount
        {
            get { return this._paymentAmount; }
            set { this._paymentAmount = value; }
        }

        /// <summary>
        /// Setting AccountID changes ModelID, so any ModelBase logic keyed on ModelID sees the same
        /// number.
        /// </summary>
        [DataMember]
        public virtual int AccountID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        #endregion
    }
}
