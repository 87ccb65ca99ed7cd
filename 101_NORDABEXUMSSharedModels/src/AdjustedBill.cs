/*
 * Holds one adjusted bill as a serializable data contract: the transaction, customer and location
 * it belongs to, its amount, a set of billing dates and a collection of per-register detail lines.
 * Every property is a virtual pass-through to a private field or to an inherited ID, with no
 * validation or computed values. Any rule about which dates must be set, or how Amount relates to
 * the details, is not enforced by this class.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    using Common;

    [Serializable]
    [DataContract]
    public class AdjustedBill : ModelBase
    {
        private DateTime _tranDate;
        private  Customer _customer;
        private Location _location;
        private decimal _amount;
        private DateTime? _stmtDate;
        private DateTime? _dueDate;
        private DateTime _chargeDate;
        private DateTime? _readDate;
        private DateTime? _advanceDate;
        private ModelCollection<AdjustedBillDetail> _details;
        private string _comment;

        /// <summary>
        /// TranMasterID has no field of its own; reading or writing it reads or writes the
        /// inherited LongModelID, so both names always hold the same value.
        /// </summary>
        [DataMember]
        public virtual long TranMasterID
        {
            get { return LongModelID; }
            set { LongModelID = value; }
        }

        [DataMember]
        public virtual DateTime TranDate
        {
            get { return _tranDate; }
            set { _tranDate = value; }
        }

        [DataMember]
        public virtual Customer Customer
        {
            get { return _customer; }
            set { _customer = value; }
        }

        [DataMember]
        public virtual Location Location
        {
            get { return _location; }
            set { _location = value; }
        }

        [DataMember]
        public virtual decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        [DataMember]
        public virtual DateTime? StmtDate
        {
            get { return _stmtDate; }
            set { _stmtDate = value; }
        }

        [DataMember]
        public virtual DateTime? DueDate
        {
            get { return _dueDate; }
            set { _dueDate = value; }
        }

        /// <summary>
        /// TranDate and ChargeDate are non-nullable, so an unset one reads as DateTime.MinValue,
        /// while the statement, due, read-end and advance dates read as null.
        /// </summary>
        [DataMember]
        public virtual DateTime ChargeDate
        {
            get { return _chargeDate; }
            set { _chargeDate = value; }
        }

        /// <summary>
        /// Exposed as ReadEndDate but backed by the field _readDate.
        /// </summary>
        [DataMember]
        public virtual DateTime? ReadEndDate
        {
            get { return _readDate; }
            set { _readDate = value; }
        }

        [DataMember]
        public virtual DateTime? AdvanceDate
        {
            get { return _advanceDate; }
            set { _advanceDate = value; }
        }

        [DataMember]
        public virtual string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// The class never creates this collection, so Details stays null until a caller assigns
        /// one.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<AdjustedBillDetail> Details
        {
            get { return _details; }
            set { _details = value; }
        }
        
    }
}
