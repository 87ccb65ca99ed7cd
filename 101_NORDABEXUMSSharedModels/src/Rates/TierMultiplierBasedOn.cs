/*
 * Models a tier multiplier type that defaults to None and compares against the TierMultiplierType
 * enum through == and != in both operand orders; object equality, typed equality and hashing all
 * defer to the base class.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class TierMultiplierBasedOn : DescriptionBase, IEquatable<TierMultiplierBasedOn>
    {
        public TierMultiplierBasedOn()
        {
            // Sets the ID so a fresh instance, including the one RateTierMultiplier creates on
            // demand, already equals TierMultiplierType.None.
            TierMultiplierTypeID = (int) TierMultiplierType.None;
        }

        [DataMember]
        public virtual int TierMultiplierTypeID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        public static bool operator ==(TierMultiplierBasedOn p1, TierMultiplierType p2)
        {
            // Null equals no type; otherwise the ID is compared with the enum's integer, so an
            // instance left at its default equals None.
            if (ReferenceEquals(p1, null))
                return false;
            return p1.TierMultiplierTypeID == (int)p2;
        }

        public static bool operator !=(TierMultiplierBasedOn p1, TierMultiplierType p2)
        {
            // Null returns true, since a null value never equals any type.
            if (ReferenceEquals(p1, null))
                return true;
            return p1.TierMultiplierTypeID != (int)p2;
        }

        public static bool operator ==(TierMultiplierType p1, TierMultiplierBasedOn p2)
        {
            return p2 == p1;
        }

        public static bool operator !=(TierMultiplierType p1, TierMultiplierBasedOn p2)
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

        public virtual bool Equals(TierMultiplierBasedOn other)
        {
            return base.Equals(other);
        }
    }
}
