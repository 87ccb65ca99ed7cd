/*
 * A minimal model whose only member, TransactionID, reads and writes the ModelBase integer ID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract, Serializable]
    public class Transaction : ModelBase
    {
        public Transaction()
        {
        }

        [DataMember]
        public virtual int TransactionID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }
    }
}
