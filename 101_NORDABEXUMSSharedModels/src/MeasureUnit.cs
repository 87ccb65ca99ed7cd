/*
 * Defines a unit of measure with a description, code, decimal Multiplier and MeasureUnitType,
 * identified through ModelBase.ModelID as MeasureUnitID.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class MeasureUnit : ModelBase, IEquatable<MeasureUnit>
    {
        [DataMember]
        public virtual int MeasureUnitID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string Description { get; set; }

        [DataMember]
        public virtual string Code { get; set; }

        [DataMember]
        public virtual decimal Multiplier { get; set; }

        [DataMember]
        public virtual MeasureUnitType MeasureUnitType { get; set; }

        #region IEquatable<MeasureUnit> Members

        /// <summary>
        /// Returns Description, which may be null.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Uses ModelBase's ID comparison; two units with ID 0 are equal only when they are the
        /// same instance.
        /// </summary>
        public virtual bool Equals(MeasureUnit other)
        {
            return base.Equals(other);
        }

        #endregion
    }
}
