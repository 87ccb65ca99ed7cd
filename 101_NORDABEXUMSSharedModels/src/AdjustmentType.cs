/*
 * Names one kind of adjustment by mapping its ID and description onto the inherited ModelID and
 * Description, and prints and compares itself through those inherited members.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;
    using Common;

    [Serializable]
    [DataContract]
    public class AdjustmentType : DescriptionBase, IEquatable<AdjustmentType>
    {
        #region Accessors

        [DataMember]
        public virtual int AdjustmentTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string AdjustmentTypeDesc
        {
            get { return Description; }
            set { Description = value; }
        }
        #endregion

        /// <summary>
        /// Shows the description rather than the ID.
        /// </summary>
        public override string ToString()
        {
            return AdjustmentTypeDesc;
        }

        #region IEquatable<AdjustmentType> Members

        /// <summary>
        /// The typed Equals adds no rule of its own; it gives the same answer as the inherited
        /// object equality.
        /// </summary>
        public virtual bool Equals(AdjustmentType other)
        {
            return base.Equals(other);
        }

        #endregion
    }
}
