/*
 * Serializable model of a bank draft setup: draft type, bank, account number and name, billing
 * address, routing number, and a byte-array form of the account number. The integer ID is kept in
 * the base ModelID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class Draft : ModelBase 
    {
        #region Private members
        private DraftType dftDraftType;
        private Bank bnkBank;
        private string strAccountNo;
        private string strNameOnAccount;
        private Address adrBillingAddress;
        #endregion

        [DataMember]
        public virtual int DraftID {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual DraftType DraftType {
            get { return dftDraftType; }
            set { dftDraftType = value; }
        }

        [DataMember]
        
        public virtual Bank Bank {
            get { return bnkBank; }
            set { bnkBank = value; }
        }

        [DataMember]
        public virtual string AccountNo {
            get { return strAccountNo; }
            set { strAccountNo = value; }
        }

        [DataMember]
        public virtual string NameOnAccount {
            get { return strNameOnAccount; }
            set { strNameOnAccount = value; }
        }

        [DataMember]
        public virtual Address BillingAddress {
            get { return adrBillingAddress; }
            set { adrBillingAddress = value; }
        }

        /// <summary>
        /// Held separately from AccountNo; nothing in this class derives one from the other, so
        /// callers must fill each as needed.
        /// </summary>
        [DataMember]
        public byte[] AccountNoSecure { get; set; }

        [DataMember]
        public string RoutingNo { get; set; }

        /// <summary>
        /// Independent of the DraftType object, so setting one does not change the other, and the
        /// two can disagree unless both are set together.
        /// </summary>
        [DataMember]
        public int DraftTypeId { get; set; }
    }
}
