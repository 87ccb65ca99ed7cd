/*
 * Serializable inputs for a gateway report: the company and an optional community, the vendor, a
 * date range, a relay credential name and three gateway settings objects, including separate
 * card-present and portal settings.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    [System.Serializable]
    [DataContract]
    public class GatewayReportParameter
    {
        [DataMember]
        public int CompanyID { get; set; }

        /// <summary>
        /// Nullable, so a community may be left unset.
        /// </summary>
        [DataMember]
        public int? CommunityID { get; set; }

        [DataMember]
        public GatewayVendor Vendor { get; set; }

        [DataMember]
        public GatewaySettings Settings { get; set; }

        [DataMember]
        public string RelayClientCredentialName { get; set; }

        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        [DataMember]
        public GatewaySettings CardPresentSettings { get; set; }

        [DataMember]
        public GatewaySettings PortalSettings { get; set; }
    }
}
