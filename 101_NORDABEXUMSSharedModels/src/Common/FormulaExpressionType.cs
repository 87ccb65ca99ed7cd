/*
 * Lets a FormulaExpressionType be compared with a FormulaExpressionKind enum value by ID, in
 * either operand order.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class FormulaExpressionType : DescriptionBase
    {
        [DataMember]
        public virtual int FormulaExpressionTypeID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        #region Operators
        /// <summary>
        /// True only when FormulaExpressionTypeID equals the enum's integer value; for example, ID
        /// 2 matches a kind whose value is 2. A null type gives false. The (object) cast makes the
        /// null test a reference comparison.
        /// </summary>
        public static bool operator ==(FormulaExpressionType p1, FormulaExpressionKind p2)
        {
            if ((object)p1 == null)
            {
                return false;
            }

            return (p1.FormulaExpressionTypeID == (int)p2);
        }

        /// <summary>
        /// A null type returns true here, since it never equals any kind.
        /// </summary>
        public static bool operator !=(FormulaExpressionType p1, FormulaExpressionKind p2)
        {
            if ((object)p1 == null)
            {
                return true;
            }

            return !(p1.FormulaExpressionTypeID == (int)p2);
        }

        /// <summary>
        /// The reversed-operand forms delegate to the operators above, so null is handled the same
        /// on either side.
        /// </summary>
        public static bool operator ==(FormulaExpressionKind p1, FormulaExpressionType p2)
        {
            return (p2 == p1);
        }

        public static bool operator !=(FormulaExpressionKind p1, FormulaExpressionType p2)
        {
            return (p2 != p1);
        }

        /// <summary>
        /// Equals and GetHashCode only defer to the base. The operators above compare against
        /// FormulaExpressionKind, not against another FormulaExpressionType.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        #endregion
    }
}
