using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// A payment transaction
    /// </summary>
    [Serializable()]
    [DataContract]
    public class PayTran : ModelBase
    {
        #region Properties

        /// <summary>
        /// the Pay tran id
        /// </summary>
        [DataMember]
        public virtual long PayTranID
        {
            // PayTranID is LongModelID under another name; PayMasterID has its own storage and
            // links the transaction back to its Payment.
            get { return LongModelID; }
            set { LongModelID = value; }
        }

        /// <summary>
        /// Pay Master ID
        /// </summary>
        [DataMember]
        public virtual long PayMasterID { get; set; }

        /// <summary>
        /// tran masters
        /// </summary>
        [DataMember]
        public virtual TranMaster TranMaster { get; set; }

        /// <summary>
        /// the amt of the tran
        /// </summary>
        [DataMember]
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// the service fee of the tran
        /// </summary>
        [DataMember]
        public virtual decimal ServiceFee { get; set; }

        /// <summary>
        /// the account of the tran
        /// </summary>
        [DataMember]
        public virtual Account Account { get; set; }

        /// <summary>
        /// Per-service breakdown of this transaction; no constructor sets it, so it stays null
        /// until assigned.
        /// </summary>
        [DataMember]
        public ModelCollection<NORDABEX.UMS.Shared.Models.Payments.ServiceBalanceEntry> ServiceBalanceEntries { get; set; }

        /// <summary>
        /// the pay distribution
        /// </summary>
        [DataMember]
        public virtual PayDistribution Distribution { get; set; }

        /// <summary>
        /// the user who altered the tran
        /// </summary>
        [DataMember]
        public virtual User UserAltered { get; set; }

        /// <summary>
        /// the date the tran was altered
        /// </summary>
        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        /// <summary>
        /// Per-transaction balance lines; like ServiceBalanceEntries it starts null on a new
        /// PayTran.
        /// </summary>
        [DataMember]
        public ModelCollection<NORDABEX.UMS.Shared.Models.Payments.TranBalanceEntry> TranBalanceEntries { get; set; }

        #endregion
    }
}
