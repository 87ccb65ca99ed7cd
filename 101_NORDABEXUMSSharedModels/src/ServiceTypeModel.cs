/*
 * Describes a service type by name, abbreviation and flags, with its ID in the inherited ModelID,
 * and implements IEquatable by deferring to ModelBase.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [DataContract()]
    [Serializable]
    [DebuggerDisplay("{ServiceTypeID} - {ServiceTypeAbv} - {ServiceType}")]
    public class ServiceTypeModel : ModelBase, IEquatable<ServiceTypeModel>
    {
        [DataMember()]
        public virtual int ServiceTypeID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember()]
        public virtual string ServiceType { get; set; }

        [DataMember()]
        public virtual string ServiceTypeAbv { get; set; }

        [DataMember()]
        public virtual bool IsActive { get; set; }

        [DataMember()]
        public virtual bool HasBackflow { get; set; }

        [DataMember()]
        public virtual bool AllowMultReadings { get; set; }

        public override string ToString()
        {
            // Returns ServiceType as stored, which is null if it was never set.
            return this.ServiceType;
        }

        public virtual bool Equals(ServiceTypeModel other)
        {
            // Passing other as a ModelBase to the base Equals means ModelBase decides equality,
            // not the name or flags declared here.
            return base.Equals((ModelBase)other);
        }
    }
}
