using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    /// <summary>
    /// The outcome of a change the API was asked to make.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class ServiceActionResponse
    {
        /// <summary>
        /// Success unless the action failed or has something to report.
        /// </summary>
        [DataMember]
        public ActionStatus Status { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
