/*
 * Describes a payment reversal keyed by a long payment identifier plus customer and location keys,
 * with optional date, void, NSF fee, tax, code and pay-method details. It does not derive from
 * ChangeRequest and declares its own RequestUser, so it cannot be passed where a ChangeRequest is
 * expected.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class CreatePaymentReversalRequest
    {
        [DataMember]
        public int RequestUser { get; set; }

        [DataMember]
        public long PayMasterID { get; set; }

        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Nullable members let a sender leave a value unset. The data-contract serializer writes
        /// null as a nil element, which stays distinct from false or zero.
        /// </summary>
        [DataMember]
        public DateTime? ReversalDate { get; set; }

        [DataMember]
        public bool? VoidTransaction { get; set; }

        [DataMember]
        public bool? IsNSF { get; set; }

        [DataMember]
        public decimal? NSFFee { get; set; }

        [DataMember]
        public decimal? NSFTax { get; set; }

        [DataMember]
        public string NSFCode { get; set; }

        [DataMember]
        public ModelCollection<PayMethodDetail> NSFPayMethodDetails { get; set; }
    }
}
