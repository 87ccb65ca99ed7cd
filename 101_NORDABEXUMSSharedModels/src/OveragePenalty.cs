/*
 * Overage penalty record whose OveragePenaltyTypeID, the inherited ModelID, can be compared
 * directly with an OveragePenaltyType value through mixed-type == and != operators.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
	[DataContract]
    public class OveragePenalty : ModelBase
    {
        [DataMember]
		public virtual int OveragePenaltyTypeID
		{
			get { return ModelID; }
			set { ModelID = value; }
		}

        [DataMember]
        public virtual string Description { get; set; }

        public static bool operator ==(OveragePenalty p1, OveragePenaltyType p2)
        {
            // The cast to object makes this a reference null test, so a null penalty equals no
            // type.
            if ((object)p1 == null)
                return false;

            // An OveragePenaltyTypeID of 2 equals the type whose underlying value is 2.
            return (p1.OveragePenaltyTypeID == (int)p2);
        }

        /// <summary>
        /// A null penalty returns true here, since it never equals any type.
        /// </summary>
        public static bool operator !=(OveragePenalty p1, OveragePenaltyType p2)
        {
            if ((object)p1 == null)
                return true;

            return !(p1.OveragePenaltyTypeID == (int)p2);
        }

        /// <summary>
        /// The reversed operators delegate to the forms above, so type == penalty and penalty ==
        /// type always agree; two OveragePenalty references compared with == use reference
        /// comparison.
        /// </summary>
        public static bool operator ==(OveragePenaltyType p1, OveragePenalty p2)
        {
            return p2 == p1;
        }

        public static bool operator !=(OveragePenaltyType p1, OveragePenalty p2)
        {
            return p2 != p1;
        }

        //added to ignore warning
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
