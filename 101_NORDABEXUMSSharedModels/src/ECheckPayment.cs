/*
 * Serializable model of one electronic check payment: the Draft holding account details, check
 * number, amount, invoice number, account types and fee amounts. Its customer account number falls
 * back to the draft's account number when none is set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class ECheckPayment : ModelBase
    {
        #region Private members
        private Draft dftDraft;
        private string strCheckNo;
        private decimal decAmount;
        private string strCustomerAccountNo;
        private decimal? nordabexServiceFee;
        #endregion

        [DataMember]
        public virtual Draft AccountDetails {
            get { return dftDraft; }
            set { dftDraft = value; }
        }

        [DataMember]
        public virtual string CheckNo {
            get { return strCheckNo; }
            set { strCheckNo = value; }
        }

        [DataMember]
        public virtual decimal Amount {
            get { return decAmount; }
            set { decAmount = value; }
        }

        [DataMember]
        public virtual string CustomerAccountNo {
            get {
                // Only a null or empty stored value triggers the fallback. For example, a stored
                // "" with AccountDetails.AccountNo "4455" returns "4455", while a missing draft
                // returns the stored value unchanged, even if it is null.
                if (string.IsNullOrEmpty(strCustomerAccountNo) && dftDraft != null) {
                    return dftDraft.AccountNo;
                }else {
                    return strCustomerAccountNo;
                }
            }
            set { strCustomerAccountNo = value; }

        }

        /// <summary>
        /// This and the fee properties are nullable decimals, so null can mean no value was given,
        /// kept distinct from an explicit zero.
        /// </summary>
        [DataMember]
        public virtual decimal? InvoiceNo { get; set; }

        [DataMember]
        public virtual string AccountType { get; set; }

        [DataMember]
        public decimal? MerchantServicesFee { get; set; }

        [DataMember]
        public string MerchantServicesKey { get; set; }

        [DataMember]
        public virtual decimal? NORDABEXServiceFee {
            get { return nordabexServiceFee; }
            set { nordabexServiceFee = value; }
        }

        [DataMember]
        public string PaymentServicesAccountType { get; set; }

        [DataMember]
        public int PaymentServicesAccountTypeID { get; set; }
    }
}
