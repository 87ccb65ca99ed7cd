using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    /// <summary>
    /// A read-only model for a gateway transaction.
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class GatewayTransaction : ModelBase
    {
        #region Properties
        /// <summary>The transaction's ID.</summary>
        [DataMember]
        public string TransactionID { get; set; }

        /// <summary>The transaction's authorization code.</summary>
        [DataMember]
        public string AuthCode { get; set; }

        /// <summary>The transaction type (e.g. "SALE", "AUTH", "CREDIT", "CHARGE", "CONVERTREFNUM", "TOKENCHARGE", "VOID", "TOKENIZE", "DIRECTHYPERION").</summary>
        [DataMember]
        public string TransactionType { get; set; }

        /// <summary>The transaction's card type (e.g. "VISA", "MC", "DISCOVER", "AMEX", "VOYAGER", "WRIGHT", "MAESTRO", "DINERSCLUB", "HOMEDEPOT", "UNIVERSAL", "CENTURY", "FIA", "KOHLS", "BANANAREP", "LVGIFT", "MYGIFT").</summary>
        [DataMember]
        public string CardType { get; set; }

        /// <summary>The transaction's last four digits.</summary>
        [DataMember]
        public string Last4 { get; set; }

        /// <summary>The transaction's cardholder name.</summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>The transaction's reference.</summary>
        [DataMember]
        public string Reference { get; set; }

        /// <summary>The transaction's authorized amount.</summary>
        [DataMember]
        public decimal AuthorizedAmount { get; set; }

        /// <summary>The transaction's tender type (e.g. "CREDIT").</summary>
        [DataMember]
        public string TenderType { get; set; }

        /// <summary>The transaction's information.</summary>
        [DataMember]
        public string Info { get; set; }

        /// <summary>The transaction's invoice ID.</summary>
        [DataMember]
        public string InvoiceID { get; set; }

        /// <summary>The transaction's result.</summary>
        [DataMember]
        public string Result { get; set; }

        /// <summary>The transaction's date/time created.</summary>
        [DataMember]
        public DateTime DateCreated { get; set; }

        /// <summary>The transaction's AVS response.</summary>
        [DataMember]
        public string AVSResponse { get; set; }

        /// <summary>The transaction's CVV response.</summary>
        [DataMember]
        public string CVVResponse { get; set; }

        /// <summary>The transaction's UMS paymaster ID.</summary>
        [DataMember]
        public long? PayMasterID { get; set; }

        /// <summary>The transaction's UMS account number.</summary>
        [DataMember]
        public string UMSAccountNo { get; set; }

        /// <summary>The transaction's UMS customer ID.</summary>
        [DataMember]
        public int? UMSCustomerID { get; set; }

        /// <summary>The transaction's UMS location ID.</summary>
        [DataMember]
        public int? UMSLocationID { get; set; }

        /// <summary>Whether the transaction is UMS-reversible.</summary>
        [DataMember]
        public bool UMSReversible { get; set; }

        /// <summary>The transaction's reconciliation status.</summary>
        [DataMember]
        public string ReconcileStatus { get; set; }

        /// <summary>Whether the transaction is card present.</summary>
        [DataMember]
        public bool? CardPresent { get; set; }

        /// <summary>The transaction's UMS amount.</summary>
        [DataMember]
        public decimal? UMSAmount { get; set; }

        /// <summary>The transaction's UMS location no.</summary>
        [DataMember]
        public string UMSLocationNo { get; set; }

        /// <summary>The transaction's UMS batch ID.</summary>
        [DataMember]
        public int? UMSBatchID { get; set; }

        /// <summary>The transaction's UMS batch date.</summary>
        [DataMember]
        public DateTime? UMSBatchDate { get; set; }

        /// <summary>The transaction's UMS batch.</summary>
        [DataMember]
        public string UMSBatch { get; set; }

        /// <summary>The transaction's gateway batch number.</summary>
        [DataMember]
        public string GatewayBatchID { get; set; }

        /// <summary>The transaction's gateway batch date.</summary>
        [DataMember]
        public DateTime? GatewayBatchDate { get; set; }

        #endregion Properties
    }
}
