/*
 * Wraps a GatewayTransaction for report printing, exposing its fields as flat properties in which
 * nullable values become plain defaults. GetDataSet builds a matching report schema: one table
 * whose columns mirror those properties, plus a metadata table. It returns only columns and no
 * rows.
 */
using NORDABEX.UMS.Shared.Models.Payments;
using System;
using System.Data;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public class GatewayTransactionPrintModel
    {
        private GatewayTransaction model;
        public string TransactionID => model.TransactionID;
        public string Reference => model.Reference;
        public DateTime DateCreated => model.DateCreated;
        public string Result => model.Result;
        /// <summary>
        /// A null CardPresent reads as false; otherwise the held value is converted to bool.
        /// </summary>
        public bool CardPresent => model.CardPresent.HasValue && Convert.ToBoolean(model.CardPresent);
        public string AuthCode => model.AuthCode;
        public string AVSResponse => model.AVSResponse;
        public string CVVResponse => model.CVVResponse;
        public string CardType => model.CardType;
        public string Last4 => model.Last4;
        public string Name => model.Name;
        public string TransactionType => model.TransactionType;
        public decimal AuthorizedAmount => model.AuthorizedAmount;
        public string ReconcileStatus => model.ReconcileStatus;
        public string UMSAccountNo => model.UMSAccountNo;
        public string UMSLocationNo => model.UMSLocationNo;
        /// <summary>
        /// A null UMSBatchID, UMSAmount or UMSBatchDate comes out as 0, 0m or DateTime.MinValue, so
        /// the typed report columns get non-null values.
        /// </summary>
        public int UMSBatchID => model.UMSBatchID.GetValueOrDefault();
        public decimal UMSAmount => model.UMSAmount.GetValueOrDefault();
        public DateTime UMSBatchDate => model.UMSBatchDate.GetValueOrDefault();
        public string UMSBatch => model.UMSBatch;
        /// <summary>
        /// These two use null-conditional access, so a null model gives a null GatewayBatchID and a
        /// DateTime.MinValue GatewayBatchDate instead of throwing.
        /// </summary>
        public string GatewayBatchID => model?.GatewayBatchID;
        public DateTime GatewayBatchDate => model?.GatewayBatchDate ?? new DateTime();

        public GatewayTransactionPrintModel(GatewayTransaction nordabexPayAuthorization)
        {
            this.model = nordabexPayAuthorization;
        }
        /// <summary>
        /// Starts from a new GatewayTransaction, so every property reads that object's defaults.
        /// </summary>
        public GatewayTransactionPrintModel()
        {
            this.model = new GatewayTransaction();
        }

        /// <summary>
        /// Builds the report schema. Column names match the property names above. Untyped columns
        /// default to string.
        /// </summary>
        public DataSet GetDataSet()
        {
            DataSet dataSet = new DataSet()
            {
                Tables =
                {
                    new DataTable("GatewayReconciliationReport"),
                    new DataTable("Metadata")
                }
            };

            // The tables are taken by position, so the order in the initializer above must stay
            // report first, metadata second.
            DataTable paymentReportTable = dataSet.Tables[0];
            paymentReportTable.Columns.Add("TransactionID");
            paymentReportTable.Columns.Add("Reference");
            paymentReportTable.Columns.Add("DateCreated", typeof(DateTime));
            paymentReportTable.Columns.Add("Result");
            paymentReportTable.Columns.Add("CardPresent", typeof(bool));
            paymentReportTable.Columns.Add("AuthCode");
            paymentReportTable.Columns.Add("AVSResponse");
            paymentReportTable.Columns.Add("CVVResponse");
            paymentReportTable.Columns.Add("CardType");
            paymentReportTable.Columns.Add("Last4");
            paymentReportTable.Columns.Add("Name");
            paymentReportTable.Columns.Add("TransactionType");
            paymentReportTable.Columns.Add("AuthorizedAmount", typeof(decimal));
            paymentReportTable.Columns.Add("ReconcileStatus");
            paymentReportTable.Columns.Add("UMSAccountNo");
            paymentReportTable.Columns.Add("UMSLocationNo");
            paymentReportTable.Columns.Add("UMSBatchID", typeof(int));
            paymentReportTable.Columns.Add("UMSAmount", typeof(decimal));
            paymentReportTable.Columns.Add("UMSBatchDate", typeof(DateTime));
            paymentReportTable.Columns.Add("UMSBatch");
            paymentReportTable.Columns.Add("GatewayBatchID");
            paymentReportTable.Columns.Add("GatewayBatchDate", typeof(DateTime));

            // Holds report-wide values, not per-transaction ones; CompanyLogo is typed as byte[]
            // to carry raw image bytes.
            DataTable metadataTable = dataSet.Tables[1];
            metadataTable.Columns.Add("CompanyName");
            metadataTable.Columns.Add("CompanyLogo", typeof(byte[]));
            metadataTable.Columns.Add("UserID");

            return dataSet;
        }
    }
}
