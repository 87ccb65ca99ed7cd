/*
 * Records the result of a payment authorization: the gateway transaction ID and reference, the
 * auth code, AVS and CVV responses, card type and last four digits, the authorized amount, error
 * text and reconcile status. It derives from ModelBase but exposes no property over the base
 * ModelID. Its own identifying fields are TransactionID, the list of included transaction IDs and
 * the nullable PayMasterID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract, Serializable]
    public class NORDABEXPayAuthorization : ModelBase
    {
        [DataMember]
        public virtual string TransactionID { get; set; }

        [DataMember]
        public virtual string Reference { get; set; }

        [DataMember]
        public virtual DateTime DateCreated { get; set; }

        [DataMember]
        public virtual string Result { get; set; }

        /// <summary>
        /// Nullable, so a gateway that reports nothing about card presence leaves null, which stays
        /// distinct from false.
        /// </summary>
        [DataMember]
        public virtual bool? CardPresent { get; set; }

        [DataMember]
        public virtual string AuthCode { get; set; }

        [DataMember]
        public virtual string AVSResponse { get; set; }

        [DataMember]
        public virtual string CVVResponse { get; set; }

        [DataMember]
        public virtual string CardType { get; set; }

        [DataMember]
        public virtual string Last4 { get; set; }

        [DataMember]
        public virtual string CUSIUID { get; set; }

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual string TransactionType { get; set; }

        [DataMember]
        public virtual string FullResponse { get; set; }

        [DataMember]
        public virtual string ErrorMessage { get; set; }

        /// <summary>
        /// A double, unlike the decimal amounts in the other payment models, so converting between
        /// them can round.
        /// </summary>
        [DataMember]
        public virtual double AuthorizedAmount { get; set; }

        [DataMember]
        public virtual bool ShouldSavePayment { get; set; }

        /// <summary>
        /// A list of tranasction IDs that were included in this Credit Card transaction.
        /// </summary>
        [DataMember]
        public virtual List<string> TransactionIDList { get; set; }

        [DataMember]
        public virtual string ReconcileStatus { get; set; }

        [DataMember]
        public virtual string UMSAccountNo { get; set; }

        [DataMember]
        public virtual string TenderType { get; set; }

        [DataMember]
        public virtual string Info { get; set; }

        [DataMember]
        public virtual string InvoiceID { get; set; }

        /// <summary>
        /// Nullable and, unlike most members above, not virtual; null means no PayMaster record is
        /// linked.
        /// </summary>
        [DataMember]
        public long? PayMasterID { get; set; }

        #region UMS

        /// <summary>
        /// The UMS customer and location IDs are nullable ints and stay null for transactions
        /// without UMS data.
        /// </summary>
        [DataMember]
        public int? UMSCustomerID { get; set; }

        [DataMember]
        public int? UMSLocationID { get; set; }

        /// <summary>
        /// If true, this transaction should be voided instead of more traditionally refunded when possible.
        /// </summary>
        [DataMember]
        public bool UMSReversible { get; set; }
        #endregion UMS
    }
}
