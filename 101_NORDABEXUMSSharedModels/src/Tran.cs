/*
 * Serializable transaction line with a 64-bit ID, an amount, status flags and links to a
 * TranMaster, a TranType, a ServiceLocation and the creating User. TranMaster and UserCreated
 * create empty objects on first read, so the TranMasterID and UserCreatedID shortcuts can read and
 * write through them without null checks.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract(), Serializable()]
    public class Tran : ModelBase
    {
        private User _created;
        private TranMaster _master;

        [DataMember]
        public virtual Int64 TranID
        {
            // Uses LongModelID, not ModelID, so the ID keeps all 64 bits.
            get { return LongModelID; }
            set { LongModelID = value; }
        }

        [DataMember]
        public virtual TranMaster TranMaster
        {
            get
            {
                // Assigning null and then reading again yields a fresh empty TranMaster, never
                // null; UserCreated behaves the same way.
                if (_master == null)
                {
                    _master = new TranMaster();
                }
                return _master;
            }
            set { _master = value; }
        }

        [DataMember]
        public TranType TranType { get; set; }
        
        [DataMember]
        public Int32 TransIdentifier { get; set; }
       
        [DataMember]
        public ServiceLocation ServiceLocation { get; set; }

        [DataMember]
        public Decimal Amount { get; set; }

        [DataMember]
        public Boolean IsOpen { get; set; }

        [DataMember]
        public Boolean IsPending { get; set; }

        [DataMember]
        public Boolean IsPosted { get; set; }

        [DataMember]
        public DateTime DateCreated { get; set; }

        [DataMember]
        public User UserCreated
        {
            get
            {
                if (_created == null)
                {
                    _created = new User();
                }
                return _created;
            }
            set { _created = value; }
        }


        /// <summary>
        /// Excluded from the contract because the value already travels inside the serialized
        /// TranMaster; reading it creates a TranMaster if none exists.
        /// </summary>
        [IgnoreDataMember]
        public virtual Int64 TranMasterID
        {
            get { return this.TranMaster.TranMasterID; }
            set { this.TranMaster.TranMasterID = value; }
        }

        /// <summary>
        /// Also ignored by the serializer; reading it creates a User if none is set.
        /// </summary>
        [IgnoreDataMember]
        public virtual Int32 UserCreatedID
        {
            get { return UserCreated.UserIDNo; }
            set { UserCreated.UserIDNo = value; }
        }
    }
}
