using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Represents Deposit Process Exception entity in the model
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositProcessException : CalculationExceptionBase
    {
        /// <summary>
        /// Private member variables to store the object
        /// </summary>
        DepositExceptionType _exceptionType;
        /// <summary>
        /// The deposit and the exception type are created on first read, so their identifier
        /// pass-throughs never hit a null reference unless null is assigned.
        /// </summary>
        DepositCode          _deposit;

        /// <summary>
        /// Gets or sets the deposit identifier.
        /// </summary>
        /// <value>
        /// The deposit identifier.
        /// </value>
        [DataMember]
        public virtual int DepositID
        {
            get
            {
                // Setting DepositID changes the CodeID of the attached DepositCode, which may be
                // shared with other objects.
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
        /// Gets or sets the exception type identifier.
        /// </summary>
        /// <value>
        /// The exception type identifier.
        /// </value>
        [DataMember]
        public virtual Int32 ExceptionTypeID
        {
            get
            {
                // This passes through to ExceptionType, whose identifier is the ModelID of that
                // type.
                return ExceptionType.ExceptionTypeID;
            }
            set
            {
                ExceptionType.ExceptionTypeID = value;
            }
        }
        /// <summary>
        /// Gets or sets the exception type.
        /// </summary>
        /// <value>
        /// The exception type.
        /// </value>
        [DataMember]
        public virtual DepositExceptionType ExceptionType
        {
            get
            {
                if (_exceptionType == null)
                {
                    _exceptionType = new DepositExceptionType();
                }
                return _exceptionType;
            }
            set
            {
                _exceptionType = value;
            }
        }

    }
}
