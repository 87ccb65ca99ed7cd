/*
 * Serializable transaction header keyed by a 64-bit LongModelID, with a customer, a date, a
 * session, a comment and who altered it last; Tran refers to one of these.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract(), Serializable()]
    public class TranMaster : ModelBase
    {
        [DataMember]
        public virtual Int64 TranMasterID
        {
            get => LongModelID;
            set => LongModelID = value;
        }

        [DataMember]
        public virtual Customer Customer { get; set; }

        [DataMember]
        public virtual DateTime TranDate { get; set; }

        [DataMember]
        public virtual Int32 SessionID { get; set; }

        [DataMember]
        public virtual String Comment { get; set; }

        /// <summary>
        /// DateTime members hold DateTime.MinValue until assigned.
        /// </summary>
        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        [DataMember]
        public virtual User UserAltered { get; set; }
    }
}
