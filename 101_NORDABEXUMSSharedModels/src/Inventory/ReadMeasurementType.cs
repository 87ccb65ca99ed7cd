/*
 * Describes a read measurement type with a code, a description, an owning company and a service
 * type. Both related objects are created when first read while unset, so the getters never return
 * null. ToString joins code and description for display.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Measurement type on a meter. Examples include:
    /// 
    ///     Gallons
    ///     Cubic Feet
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    [DebuggerDisplay("{ReadMeasurementTypeID} - {Code} - {Description}")]
    public class ReadMeasurementType : ModelBase, IEquatable<ReadMeasurementType>
    {
        /// <summary>
        /// Backing field for Company; it stays null until the getter or setter runs.
        /// </summary>
        private Company _company;

        #region ModelID

        /// <summary>
        /// Inventory ID
        /// </summary>
        [DataMember]
        public virtual int ReadMeasurementTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        [DataMember]
        public virtual string Description { get; set; }

        [DataMember]
        public virtual string Code { get; set; }

        [DataMember]
        public virtual Company Company
        {
            get
            {
                // A read with no value set stores a new empty Company, so later reads return that
                // same instance until it is replaced.
                if (_company == null)
                {
                    _company = new Company();
                }
                return _company;
            }
            set { _company = value; }
        }

        /// <summary>
        /// Backing field for ServiceType, created the same way as Company when it is first read.
        /// </summary>
        private ServiceTypeModel _serviceType;

        /// <summary>
        /// ServiceType
        /// </summary>
        [DataMember]
        public virtual ServiceTypeModel ServiceType
        {
            get
            {
                if (_serviceType == null)
                {
                    _serviceType = new ServiceTypeModel();
                }
                return _serviceType;
            }
            set { _serviceType = value; }
        }

        public override string ToString()
        {
            // With Code "A1" and Description "Main" this returns "A1 - Main"; a null part becomes
            // empty, so a null Code gives " - Main".
            return Code + " - " + Description;
        }

        /// <summary>
        /// Defers to the base class Equals, with no comparison of Code or Description here.
        /// </summary>
        public virtual bool Equals(ReadMeasurementType other)
        {
            return base.Equals(other);
        }
    }
}
