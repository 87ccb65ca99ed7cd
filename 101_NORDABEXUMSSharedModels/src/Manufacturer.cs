/*
 * Describes a manufacturer with its company and inventory models, identified by ModelBase.ModelID
 * through ManufacturerID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class Manufacturer : ModelBase, IEquatable<Manufacturer>
    {
        [DataMember]
        public virtual int ManufacturerID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string ManufacturerDesc { get; set; }

        [DataMember]
        public virtual Company Company { get; set; }

        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<InventoryModel> InventoryModels { get; set; }

        #region IEquatable<Manufacturer> Members

        /// <summary>
        /// Returns ManufacturerDesc as is, so the result is null when no description is set.
        /// </summary>
        public override string ToString()
        {
            return ManufacturerDesc;
        }

        /// <summary>
        /// Defers to ModelBase.Equals: matching IDs mean equal, and two instances with ID 0 are
        /// equal only if they are the same object.
        /// </summary>
        public virtual bool Equals(Manufacturer other)
        {
            return base.Equals(other);
        }

        #endregion
    }
}
