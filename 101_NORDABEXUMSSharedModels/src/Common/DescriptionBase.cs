/*
 * Abstract base that adds a Description to ModelBase.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public abstract class DescriptionBase : ModelBase, IEquatable<DescriptionBase>
    {
        [DataMember]
        public virtual string Description { get; set; }

        public virtual bool Equals(DescriptionBase other)
        {
            // The cast sends the comparison to ModelBase's equality, so Description plays no part
            // in whether two instances are equal.
            return base.Equals((ModelBase)other);
        }
    }
}
