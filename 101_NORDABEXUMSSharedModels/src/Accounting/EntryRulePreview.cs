/*
 * Shows how one entry rule applies to transaction TranID: its condition as readable text, whether
 * the transaction meets it, and the debit and credit GL accounts.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Accounting
{
    [Serializable]
    [DataContract]
    public class EntryRulePreview : ModelBase
    {
        [DataMember]
        public Int64 TranID { get; set; }

        [DataMember]
        public String NaturalLanguageCondition { get; set; }

        [DataMember]
        public Boolean TransactionSatisfiesCondition { get; set; }

        [DataMember]
        public GLAccount DebitAccount { get; set; }

        [DataMember]
        public GLAccount CreditAccount { get; set; }
    }
}
