/*
 * Serializable usage-rollover row whose ID is the base ModelID, with operators that compare it
 * directly to a UsageRolloverType value by casting that value to Int32.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]

    public class UsageRollover : ModelBase
    {
        [DataMember]
        public virtual Int32 UsageRolloverTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual String Description
        {
            get;
            set;
        }

        public static Boolean operator ==(
        UsageRollover p1, UsageRolloverType p2)
        {
            // A null row never matches, so == returns false and != returns true. For example, ID 2
            // against a value that casts to 2 gives == true.
            if ((object)p1 == null)
                return false;
            return p1.UsageRolloverTypeID == (Int32)p2;
        }

        public static Boolean operator !=(
        UsageRollover p1, UsageRolloverType p2)
        {
            if ((object)p1 == null)
                return true;
            return !(p1.UsageRolloverTypeID == (Int32)p2);
        }

        public static Boolean operator ==(
        UsageRolloverType p1, UsageRollover p2)
        {
            // The reversed-operand forms delegate to the ones above, so either order gives the
            // same result.
            return p2 == p1;
        }

        public static Boolean operator !=(
        UsageRolloverType p1, UsageRollover p2)
        {
            return p2 != p1;
        }

        /// <summary>
        /// Both defer to ModelBase, so the custom operators have no effect on Equals or hashing.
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
