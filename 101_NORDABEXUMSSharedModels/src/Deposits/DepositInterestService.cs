using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;
namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Contains the interest services apply deposit to
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositInterestService : ModelBase
    {
        /// <summary>
        /// The deposit and the service are created on first read, so DepositID and ServiceID can be
        /// read or set without a null check.
        /// </summary>
        private DepositCode _deposit;
        private Service _service;

        /// <summary>
        /// Gets or sets the deposit identifier.
        /// </summary>
        /// <value>
        /// The deposit identifier.
        /// </value>
        [DataMember]
        public virtual Int32 DepositID
        {
            get
            {
                // Setting DepositID writes into the attached DepositCode, which changes that
                // code's CodeID. If the code object is shared, every holder sees the new value.
                return Deposit.DepositID;
            }
            set
            {
                Deposit.DepositID = value;
            }
        }

        /// <summary>
        /// Gets or sets the deposit.
        /// </summary>
        /// <value>
        /// The deposit.
        /// </value>
        [DataMember]
        public virtual DepositCode Deposit
        {
            get
            {
                if (_deposit == null)
                {
                    _deposit = new DepositCode();
                }
                return _deposit;
            }
            set
            {
                _deposit = value;
            }
        }

        /// <summary>
        /// Gets or sets the service identifier.
        /// </summary>
        /// <value>
        /// The service identifier.
        /// </value>
        [DataMember]
        public virtual Int32 ServiceID
        {
            get
            {
                return Service.ServiceID;
            }
            set
            {
                Service.ServiceID = value;
            }
        }

        /// <summary>
        /// Gets or sets the service.
        /// </summary>
        /// <value>
        /// The service.
        /// </value>
        [DataMember]
        public virtual Service Service
        {
            get
            {
                if (_service == null)
                {
                    _service = new Service();
                }
                return _service;
            }
            set
            {
                _service = value;
            }
        }
    }
}
