/*
 * Builds a preview tree of ledger postings: a TranMasterLedgerEntriesPreview holds a date, a
 * comment and its transaction previews, and each TranLedgerEntriesPreview holds one transaction's
 * type, service, GL scenario and code, amount, description and its entry-rule previews.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace NORDABEX.UMS.Shared.Models.Accounting
{
    [Serializable]
    [DataContract]
    public class TranLedgerEntriesPreview : ModelBase
    {
        [DataMember]
        public Int64 TranID { get; set; }

        [DataMember]
        public Int64 TranMasterID { get; set; }

        [DataMember]
        public String TranType { get; set; }

        [DataMember]
        public String Service { get; set; }

        [DataMember]
        public GLScenario Scenario { get; set; }

        [DataMember]
        public GLCode Code { get; set; }

        [DataMember]
        public Decimal Amount { get; set; }

        [DataMember]
        public String LedgerDescription { get; set; }

        /// <summary>
        /// Each EntryRulePreview says whether this transaction meets that rule's condition and
        /// which debit and credit accounts it names.
        /// </summary>
        [DataMember]
        public IEnumerable<EntryRulePreview> EntryRulePreviews { get; set; }
    }

    [Serializable]
    [DataContract]
    public class TranMasterLedgerEntriesPreview : ModelBase
    {
        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public String Comment { get; set; }

        [DataMember]
        public IEnumerable<TranLedgerEntriesPreview> TranLedgerEntriesPreview { get; set; }
    }
}
