/*
 * Ledger is one posted ledger line, and LedgerMaster holds the post date, session and export flag
 * its lines share. Ledger's PostDate, Session and IsExport pass straight through to a LedgerMaster
 * that is created on first read. The master's Session is created lazily the same way, so reading
 * these values on a new object never meets a null.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class Ledger : ModelBase
    {
        /// <summary>
        /// Backing field for LedgerMaster; it stays null until the getter or the setter fills it.
        /// </summary>
        private LedgerMaster _master = null;

        #region Constructors
        public Ledger()
        {
        }
        #endregion

        #region Properties
        [DataMember]
        public long LedgerID
        {
            get
            {
                return this.LongModelID;
            }
            set
            {
                this.LongModelID = value;
            }
        }

        [DataMember]
        public string LedgerDesc { get; set; }

        [DataMember]
        public GLTranType GLTranType { get; set; }

        [DataMember]
        public Tran Tran { get; set; }

        /// <summary>
        /// PostDate, Session and IsExport write into the current master. Assigning a different
        /// LedgerMaster afterwards replaces those values, and Ledger objects that share one master
        /// see each other's changes.
        /// </summary>
        [DataMember]
        public DateTime PostDate
        {
            get { return this.LedgerMaster.PostDate; }
            set { this.LedgerMaster.PostDate = value; }
        }

        [DataMember]
        public Session Session
        {
            get { return this.LedgerMaster.Session; }
            set { this.LedgerMaster.Session = value; }
        }

        [DataMember]
        public GLCode GLCode { get; set; }

        [DataMember]
        public GLAccount GLAccount { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public bool IsExport 
        {
            get { return this.LedgerMaster.IsExport; }
            set { this.LedgerMaster.IsExport = value; }
        }

        [DataMember]
        public int? LedgerTranNo { get; set; }

        [DataMember]
        public LedgerMaster LedgerMaster
        {
            // Creates an empty LedgerMaster once and returns that same instance afterwards.
            // Setting null makes the next read create a fresh master.
            get { return _master ?? (_master = new LedgerMaster()); }
            set { _master = value; }
        }

        /// <summary>
        /// Not serialized on its own; this ID travels inside the serialized LedgerMaster.
        /// </summary>
        [IgnoreDataMember]
        public Int64 LedgerMasterID 
        {
            get { return this.LedgerMaster.LedgerMasterID; }
            set { this.LedgerMaster.LedgerMasterID = value; }
        }
        #endregion
    }

    [Serializable]
    [DataContract]
    public class LedgerMaster : ModelBase
    {
        private Session _session = null;
        #region Constructors

        public LedgerMaster()
        {
        }
        #endregion

        #region Properties

        [DataMember]
        public virtual long LedgerMasterID
        {
            get
            {
                return this.LongModelID;
            }
            set
            {
                LongModelID = value;
            }
        }

        [DataMember]
        public DateTime PostDate { get; set; }

        [DataMember]
        public Session Session 
        {
            // Creates an empty Session on first read, so SessionID can be set on a new master:
            // setting it to 7 creates a Session whose SessionID is 7.
            get { return _session ?? (_session = new Session()); }
            set { _session = value; }
        }

        [DataMember]
        public bool IsExport { get; set; }

        #region Non-Database

        [IgnoreDataMember]
        public int SessionID
        {
            get { return this.Session.SessionID; }
            set { this.Session.SessionID = value; }
        }
        #endregion
        #endregion
    }
}
