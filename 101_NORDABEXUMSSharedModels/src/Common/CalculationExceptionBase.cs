/*
 * Holds a calculation exception. Its ID is ModelID, and its ExceptionCondition is created only
 * when first read, and its ID is exposed here as ExceptionConditionID. Count and Months are bytes,
 * so each holds 0 to 255.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public class CalculationExceptionBase : ModelBase
    {
        /// <summary>
        /// Backing field, null until the ExceptionCondition getter runs or a value is assigned.
        /// </summary>
        ExceptionCondition _condition;

        [DataMember]
        public virtual int CalculationExceptionID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual int ExceptionConditionID
        {
            // Both accessors go through the ExceptionCondition getter. Setting this ID before a
            // condition is assigned writes it into a newly created, empty ExceptionCondition.
            get { return ExceptionCondition.ExceptionConditionID; }
            set { ExceptionCondition.ExceptionConditionID = value; }
        }

        [DataMember]
        public virtual ExceptionCondition ExceptionCondition
        {
            get
            {
                if (_condition == null)
                {
                    _condition = new ExceptionCondition();
                }

                return _condition;
            }

            set
            {
                // Assigning null is accepted, and the next read replaces it with a new empty
                // ExceptionCondition.
                _condition = value;
            }
        }

        [DataMember]
        public virtual byte Count { get; set; }

        [DataMember]
        public virtual byte Months { get; set; }
    }
}
