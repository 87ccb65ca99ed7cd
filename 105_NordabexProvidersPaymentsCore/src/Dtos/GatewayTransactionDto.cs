/*
 * Carries one gateway transaction as GetGatewayTransactions returns it and as RefundTransaction
 * receives it back. Gateway-side fields sit next to the fields whose names start with Ums.
 */
using System;

namespace Nordabex.Providers.Payments.Core.Dtos
{
    public class GatewayTransactionDto
    {
        public string TransactionId { get; set; }
        public string AuthCode { get; set; }
        public string TransactionType { get; set; }
        public string CardType { get; set; }
        public string Last4 { get; set; }
        public string Name { get; set; }
        public string Reference { get; set; }
        /// <summary>
        /// AuthorizedAmount is a plain decimal, while UmsAmount is nullable, so UmsAmount can be
        /// absent even when AuthorizedAmount is set.
        /// </summary>
        public decimal AuthorizedAmount { get; set; }
        public string TenderType { get; set; }
        public string Info { get; set; }
        public string InvoiceId { get; set; }
        public string Result { get; set; }
        public DateTime DateCreated { get; set; }
        public string AvsResponse { get; set; }
        public string CvvResponse { get; set; }
        public long? PayMasterId { get; set; }
        public string UmsAccountNo { get; set; }
        public int? UmsCustomerId { get; set; }
        public int? UmsLocationId { get; set; }
        public bool UmsReversible { get; set; }
        public string ReconcileStatus { get; set; }
        /// <summary>
        /// CardPresent is a nullable bool, so an unknown value is different from false.
        /// </summary>
        public bool? CardPresent { get; set; }
        public decimal? UmsAmount { get; set; }
        public string UmsLocationNo { get; set; }
        public int? UmsBatchId { get; set; }
        public DateTime? UmsBatchDate { get; set; }
        public string UmsBatch { get; set; }
        /// <summary>
        /// Batch data comes in pairs of an id and a nullable date, one pair for the gateway and one
        /// for Ums.
        /// </summary>
        public string GatewayBatchId { get; set; }
        public DateTime? GatewayBatchDate { get; set; }
    }
}
