/*
 * Lets a FormulaOperator be compared with a FormulaOperatorType enum value by ID, from either
 * side.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class FormulaOperator : DescriptionBase
    {
        [DataMember]
        public virtual int FormulaOperatorID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        /// <summary>
        /// True only when FormulaOperatorID equals the enum's integer value; for example, ID 1
        /// matches a type valued 1. A null operator gives false. The (object) cast keeps the null
        /// test a reference comparison.
        /// </summary>
        public static bool operator ==(FormulaOperator p1, FormulaOperatorType p2)
        {
            if ((object)p1 == null)
            {
                return false;
            }

            return (p1.FormulaOperatorID == (int)p2);
        }

        /// <summary>
        /// Returns true for null, since null never equals any FormulaOperatorType.
        /// </summary>
        public static bool operator !=(FormulaOperator p1, FormulaOperatorType p2)
        {
            if ((object)p1 == null)
            {
                return true;
            }

            return !(p1.FormulaOperatorID == (int)p2);
        }

        /// <summary>
        /// The reversed-operand forms call the operators above, so the null behaviour is identical.
        /// </summary>
        public static bool operator ==(FormulaOperatorType p1, FormulaOperator p2)
        {
            return (p2 == p1);
        }

        public static bool operator !=(FormulaOperatorType p1, FormulaOperator p2)
        {
            return (p2 != p1);
        }

        /// <summary>
        /// These overrides only delegate to the base, so equality between two FormulaOperator
        /// objects is not changed by the operators above.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

    }
}
