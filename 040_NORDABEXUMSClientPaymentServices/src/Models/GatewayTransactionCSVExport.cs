/*
 * Defines one comma-delimited row of a gateway transaction export for FileHelpers, and fills it
 * from a GatewayTransactionDto through Create. Columns follow the order the properties are
 * declared, and every value is wrapped in quotes. Date columns use the "G" pattern, and the
 * nullable card-present flag goes through NullableBooleanConverter so that a missing value becomes
 * an empty cell.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Nordabex.Providers.Payments.Core.Dtos;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Converters;
using FileHelpers;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Models {
    /// <summary>
    /// The comma separator and the declaration order together fix the file layout, so reordering,
    /// adding or removing a property changes the columns that readers of exported files see.
    /// </summary>
    [DelimitedRecord(",")]
    public class GatewayTransactionCSVExport {
        [FieldQuoted] public string TransactionId { get; set; }
        [FieldQuoted] public string AuthCode { get; set; }
        [FieldQuoted] public string TransactionType { get; set; }
        [FieldQuoted] public string CardType { get; set; }
        [FieldQuoted] public string Last4 { get; set; }
        [FieldQuoted] public string Name { get; set; }
        [FieldQuoted] public string Reference { get; set; }
        /// <summary>
        /// Non-nullable, so a value is always written, even when it is zero.
        /// </summary>
        [FieldQuoted] public decimal AuthorizedAmount { get; set; }
        [FieldQuoted] public string TenderType { get; set; }
        [FieldQuoted] public string Info { get; set; }
        [FieldQuoted] public string InvoiceId { get; set; }
        [FieldQuoted] public string Result { get; set; }
        /// <summary>
        /// The "G" pattern keeps both the date and the time of day, unlike a date-only format.
        /// </summary>
        [FieldQuoted] 
        [FieldConverter(ConverterKind.Date, "G")]
        public DateTime DateCreated { get; set; }
        [FieldQuoted] public string AvsResponse { get; set; }
        [FieldQuoted] public string CvvResponse { get; set; }
        [FieldQuoted] public long? PayMasterId { get; set; }
        [FieldQuoted] public string UmsAccountNo { get; set; }
        [FieldQuoted] public int? UmsCustomerId { get; set; }
        [FieldQuoted] public int? UmsLocationId { get; set; }
        /// <summary>
        /// A plain bool uses FileHelpers' default boolean handling and never produces an empty
        /// cell.
        /// </summary>
        [FieldQuoted] public bool UmsReversible { get; set; }
        [FieldQuoted] public string ReconcileStatus { get; set; }
        /// <summary>
        /// Routed through the custom converter so that null writes as an empty cell and an empty
        /// cell reads back as null, rather than being handed to the plain boolean converter.
        /// </summary>
        [FieldQuoted]
        [FieldConverter(typeof(NullableBooleanConverter))]
        public bool? CardPresent { get; set; }
        [FieldQuoted] public decimal? UmsAmount { get; set; }
        [FieldQuoted] public string UmsLocationNo { get; set; }
        [FieldQuoted] public int? UmsBatchId { get; set; }
        /// <summary>
        /// Shares the "G" pattern with DateCreated so that all date columns in a row are formatted
        /// the same way.
        /// </summary>
        [FieldQuoted]
        [FieldConverter(ConverterKind.Date, "G")]
        public DateTime? UmsBatchDate { get; set; }
        [FieldQuoted] public string UmsBatch { get; set; }
        [FieldQuoted] public string GatewayBatchId { get; set; }
        [FieldQuoted] 
        [FieldConverter(ConverterKind.Date, "G")]
        public DateTime? GatewayBatchDate { get; set; }

        /// <summary>
        /// Copies every property one-to-one from the DTO with no formatting or conversion. A new
        /// column needs both a property above and an assignment here, or it is exported with its
        /// default value. Passing a null model throws when the first property is read.
        /// </summary>
        public static GatewayTransactionCSVExport Create(GatewayTransactionDto model) {
            return new GatewayTransactionCSVExport() {
                TransactionId      = model.TransactionId,
                AuthCode           = model.AuthCode,
                TransactionType    = model.TransactionType,
                CardType           = model.CardType,
                Last4              = model.Last4,
                Name               = model.Name,
                Reference          = model.Reference,
                AuthorizedAmount   = model.AuthorizedAmount,
                TenderType         = model.TenderType,
                Info               = model.Info,
                InvoiceId          = model.InvoiceId,
                Result             = model.Result,
                DateCreated        = model.DateCreated,
                AvsResponse        = model.AvsResponse,
                CvvResponse        = model.CvvResponse,
                PayMasterId        = model.PayMasterId,
                UmsAccountNo       = model.UmsAccountNo,
                UmsCustomerId      = model.UmsCustomerId,
                UmsLocationId      = model.UmsLocationId,
                UmsReversible      = model.UmsReversible, 
                ReconcileStatus    = model.ReconcileStatus,
                CardPresent        = model.CardPresent,
                UmsAmount          = model.UmsAmount,
                UmsLocationNo      = model.UmsLocationNo,
                UmsBatchId         = model.UmsBatchId,
                UmsBatchDate       = model.UmsBatchDate,
                UmsBatch           = model.UmsBatch,
                GatewayBatchId     = model.GatewayBatchId,
                GatewayBatchDate   = model.GatewayBatchDate
            };
        }
    }

    
}
