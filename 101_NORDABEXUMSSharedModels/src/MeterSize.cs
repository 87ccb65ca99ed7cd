/*
 * Defines a meter size with a description and code, owned by a Company; the debugger shows it as
 * "ID - Description".
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract, DebuggerDisplay("{MeterSizeID} - {Description}")]
    public class MeterSize : ModelBase, IEquatable<MeterSize>
    {
        private Company _company;

        [DataMember]
        public virtual int MeterSizeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string Description { get; set; }
        [DataMember]
        public virtual string Code { get; set; }

        /// <summary>
        /// Reading Company when none is set stores and returns a new empty Company. The getter
        /// therefore never returns null, and a plain read can change the object's state.
        /// </summary>
        [DataMember]
        public virtual Company Company { get { if (_company == null) _company = new Company(); return _company; } set { _company = value; } }

        #region IEquatable<MeterSize> Members

        public override string ToString()
        {
            return Description;
        }

        public virtual bool Equals(MeterSize other)
        {
            return base.Equals(other);
        }

        #endregion
    }
}
