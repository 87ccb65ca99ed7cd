/*
 * Data contract for a tap fee master record, keyed by TapFeeMasterID and tied to a location by
 * LocationID. It holds the text fields for service address, county code, meter, owner, filing,
 * block, lot and reference, and detail lines point back to it through their own TapFeeMasterID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Common.TapFeeModule.Models
{
    [Serializable]
    [DataContract]
    public class TapFeeMaster: ModelBase
    {
        public TapFeeMaster()
        {
            // Every string field starts empty rather than null, so code reading a freshly built
            // master never meets null here; the int fields stay zero until set.
            ServiceAddr = string.Empty;
            CountyCode = string.Empty;
            MeterNo = string.Empty;
            MeterSize = string.Empty;
            OwnerBuild = string.Empty;
            Filing = string.Empty;
            Block = string.Empty;
            Lot = string.Empty;
            Reference = string.Empty;
        }

        [DataMember]
        public virtual int LocationID { get; set; }

        [DataMember]
        public virtual int UserAlteredID { get; set; }

        [DataMember]
        public virtual string OwnerBuild { get; set; }

        [DataMember]
        public virtual string ServiceAddr { get; set; }

        [DataMember]
        public virtual string CountyCode { get; set; }

        [DataMember]
        public virtual string MeterNo { get; set; }

        [DataMember]
        public virtual string MeterSize { get; set; }

        [DataMember]
        public virtual string Filing { get; set; }

        [DataMember]
        public virtual string Block { get; set; }

        [DataMember]
        public virtual string Lot { get; set; }

        [DataMember]
        public virtual string Reference { get; set; }

        [DataMember]
        public virtual int TapFeeMasterID { get; set; }
    }
}
