using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Serves as the model type for Deposit Interest and Refund Exceptions
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositExceptionType : DescriptionBase
    {
        /// <summary>
        /// Gets or sets the ID for this value.
        /// </summary>
        /// <value>
        /// The exception type identifier.
        /// </value>
        [DataMember]
        public virtual Int32 ExceptionTypeID
        {
            // The exception type identifier is stored in the shared ModelID from DescriptionBase.
            get
            {
                return ModelID;
            }
            set
            {
                ModelID = value;
            }
        }
    }
}
