/*
 * A described lookup type for a family of measurement units, identified through the inherited
 * ModelID.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Family of measurement units. Examples include:
    /// 
    ///     Liquid Volume
    ///     Time
    ///     Electrical Current 
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class MeasureUnitType : DescriptionBase, IEquatable<MeasureUnitType>
    {
        #region ModelID

        [DataMember]
        public virtual int MeasureUnitTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        /// <summary>
        /// Typed equality defers entirely to the base class Equals, so what counts as equal is
        /// decided there; this method adds no checks of its own.
        /// </summary>
        public virtual bool Equals(MeasureUnitType other)
        {
            return base.Equals(other);
        }
    }
}
