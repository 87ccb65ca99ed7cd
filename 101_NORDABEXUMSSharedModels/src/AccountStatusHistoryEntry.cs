/*
 * Records that an account status was assigned to a customer location on a given date;
 * Account.AccountStatusHistory holds these entries.
 */
#region

using System;

#endregion

namespace NORDABEX.UMS.Shared.Models
{
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public class AccountStatusHistoryEntry : ModelBase
    {

        /// <summary>
        /// Kept in its own field rather than in ModelID, so AccountStatusHistoryID and the
        /// inherited ModelID are separate values.
        /// </summary>
        private int accountStatusHistoryID;

        private int customerLocationID;

        private AccountStatus accountStatus;

        /// <summary>
        /// A non-nullable DateTime, so an entry that was never given a date holds
        /// DateTime.MinValue.
        /// </summary>
        private DateTime dateStatusAssigned;
		
        [DataMember]
        public virtual int AccountStatusHistoryID
        {
            get { return accountStatusHistoryID; }
            set { accountStatusHistoryID = value; }
        }

        [DataMember]
        public virtual int CustomerLocationID
        {
            get { return customerLocationID; }
            set { customerLocationID = value; }
        }

        [DataMember]
        public virtual AccountStatus AccountStatus
        {
            get { return accountStatus; }
            set { accountStatus = value; }
        }

        [DataMember]
        public virtual DateTime DateStatusAssigned
        {
            get { return dateStatusAssigned; }
            set { dateStatusAssigned = value; }
        }
    }
}
