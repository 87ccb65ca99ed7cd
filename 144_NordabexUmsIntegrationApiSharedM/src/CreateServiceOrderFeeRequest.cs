/*
 * Requests a fee tied to a service order. It carries company, customer, location, service and
 * order-code keys, a fee date and a decimal amount, plus the inherited requesting user.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class CreateServiceOrderFeeRequest : ChangeRequest
    {
        [DataMember]
        public int CompanyID { get; set; }

        /// <summary>
        /// Unlike the int CompanyID, this key and the three keys below it are strings.
        /// </summary>
        [DataMember]
        public string CustomerID { get; set; }

        [DataMember]
        public string LocationID { get; set; }

        [DataMember]
        public DateTime FeeDate { get; set; }

        [DataMember]
        public string ServiceID { get; set; }

        [DataMember]
        public string ServiceOrderCodeID { get; set; }

        [DataMember]
        public decimal ServiceOrderFee { get; set; }
    }
}
