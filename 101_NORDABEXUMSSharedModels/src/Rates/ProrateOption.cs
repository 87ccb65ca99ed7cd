/*
 * Models a proration option that can be compared straight against the Prorate enum with == and !=
 * in either order, while object equality and hashing stay with the base class.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [DataContract]
    [Serializable]
    public class ProrateOption : DescriptionBase, IEquatable<ProrateOption>
    {
        [DataMember]
        public virtual int ProrateID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        /// <summary>
        /// Null equals nothing; otherwise ProrateID is matched against the enum's integer, so an
        /// option with ProrateID 1 equals the Prorate member whose value is 1.
        /// </summary>
        public static bool operator ==(ProrateOption p1, Prorate p2)
        {
            if (ReferenceEquals(p1, null))
                return false;
            return p1.ProrateID == (int)p2;
        }

        public static bool operator !=(ProrateOption p1, Prorate p2)
        {
            // Null gives true here, since a null option never equals any Prorate value.
            if (ReferenceEquals(p1, null))
                return true;
            return p1.ProrateID != (int)p2;
        }

        public static bool operator ==(Prorate p1, ProrateOption p2)
        {
            return p2 == p1;
        }

        public static bool operator !=(Prorate p1, ProrateOption p2)
        {
            return p2 != p1;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Typed equality also defers to the base comparison, so it agrees with Equals(object).
        /// </summary>
        public virtual bool Equals(ProrateOption other)
        {
            return base.Equals(other);
        }
    }
}
