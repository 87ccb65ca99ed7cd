/*
 * Stores one meter disposition description, keyed by ModelBase.ModelID through MeterDispositionID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class MeterDisposition : ModelBase
    {
        private string strMeterDisposition;

        [DataMember]
        public virtual int MeterDispositionID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// Unlike the other members, this property is not virtual, so subclasses cannot override
        /// it.
        /// </summary>
        [DataMember]
        public string MeterDispositionDesc
        {
            get { return strMeterDisposition; }
            set { strMeterDisposition = value; }
        }
    }
}
