/*
 * Names one meter operation, using the inherited Description and ModelBase.ModelID as MeterOpID.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class MeterOp : DescriptionBase, IEquatable<MeterOp>
    {
        [DataMember]
        public virtual int MeterOpID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        #region IEquatable<MeterOp> Members

        public override string ToString()
        {
            return Description;
        }

        public virtual bool Equals(MeterOp other)
        {
            // Any two operations with MeterOpID 0 compare equal here, and null is never equal.
            // Otherwise the check falls to the base Equals.
            return other != null && ((this.MeterOpID == 0 && this.MeterOpID == other.MeterOpID) || base.Equals(other));
        }

        #endregion
    }
}
