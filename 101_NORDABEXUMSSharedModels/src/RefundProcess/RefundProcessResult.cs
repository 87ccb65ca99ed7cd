/*
 * Outcome of a refund process run: the refund transaction rows, a DataSet of created transaction
 * master IDs, and account-level errors as RefundProcessErrorModel entries.
 */
using System;
using System.Runtime.Serialization;
using System.Data;

namespace NORDABEX.UMS.Shared.Models.RefundProcess
{
    [Serializable, DataContract]
    public class RefundProcessResult 
    {
        [DataMember]
        public ModelCollection<RefundTransactionsModel> RefundTransactions { get; set; }

        [DataMember]
        public DataSet CreatedTranMasterIDs { get; set; }

        [DataMember]
        public ModelCollection<RefundProcessErrorModel> Exceptions { get; set; }

    }
}
