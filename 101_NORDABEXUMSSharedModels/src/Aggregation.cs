/*
 * Models an aggregation type whose ID lives in the inherited ModelID. The operators let code
 * compare an Aggregation directly with an AggregationType enum value, in either operand order, by
 * matching the ID against the enum's integer value.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class Aggregation : ModelBase
    {
        #region Public Properties
        [DataMember]
        public virtual int AggregationTypeID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public virtual string Description
        {
            get;
            set;
        }
        #endregion

        #region Operators

        public static bool operator ==(Aggregation p1, AggregationType p2)
        {
            if (p1 == null) return false;
            // For example, an Aggregation with AggregationTypeID 3 equals whichever
            // AggregationType member has underlying value 3.
            return (p1.AggregationTypeID == (int)p2);
        }

        /// <summary>
        /// A null Aggregation returns true here, since it never equals any enum value.
        /// </summary>
        public static bool operator !=(Aggregation p1, AggregationType p2)
        {
            if (p1 == null) return true;
            return (p1.AggregationTypeID != (int)p2);
        }

        public static bool operator ==(AggregationType p1, Aggregation p2)
        {
            // Swaps the operands and reuses the Aggregation-first overload, so both orders share
            // its null handling.
            return (p2 == p1);
        }

        public static bool operator !=(AggregationType p1, Aggregation p2)
        {
            return (p2 != p1);
        }

        #endregion Operators

        /// <summary>
        /// These overrides only delegate to ModelBase, so comparing two Aggregation objects follows
        /// the base rules, not the enum operators above.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }   // end Aggregation
}
