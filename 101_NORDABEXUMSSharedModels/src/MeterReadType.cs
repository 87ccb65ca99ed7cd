/*
 * Exposes the inherited CodeID as MeterReadTypeID for meter read types.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable, DataContract]
    public class MeterReadType : CodeLibraryBase
    {
        [DataMember]
        public virtual int MeterReadTypeID
        {
            get { return CodeID; }
            set { CodeID = value; }
        }
    }
}
