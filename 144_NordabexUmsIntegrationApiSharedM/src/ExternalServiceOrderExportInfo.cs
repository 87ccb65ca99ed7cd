/*
 * Carries one service-order export row with export, company, location and customer keys and
 * numbers, service name, schedule date, code, description, cost, category, comments, serial
 * number, an export flag, a process value, a worker code and a past-due amount. Two preformatted
 * address strings sit at the top.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class ExternalServiceOrderExportInfo
    {
        [DataMember]
        public string ServiceCityStateZip { get; set; }

        [DataMember]
        public string ServiceAddress { get; set; }

        /// <summary>
        /// Every member from here down is virtual and can be overridden by a subclass. The two
        /// address strings above are not virtual, so they behave the same on any subclass.
        /// </summary>
        [DataMember]
        public virtual long SOExportID { get; set; }

        [DataMember]
        public virtual int CompanyID { get; set; }

        [DataMember]
        public virtual int LocationID { get; set; }

        [DataMember]
        public virtual string LocationNo { get; set; }

        [DataMember]
        public virtual int CustomerID { get; set; }

        [DataMember]
        public virtual string AccountNo { get; set; }

        [DataMember]
        public virtual string ServiceName { get; set; }

        [DataMember]
        public virtual DateTime DateScheduled { get; set; }

        [DataMember]
        public virtual string Code { get; set; }

        [DataMember]
        public virtual string Description { get; set; }

        [DataMember]
        public virtual decimal Cost { get; set; }

        [DataMember]
        public virtual string Category { get; set; }

        [DataMember]
        public virtual string Comments { get; set; }

        [DataMember]
        public virtual string TaskComments { get; set; }

        [DataMember]
        public virtual string SerialNo { get; set; }

        /// <summary>
        /// This is a plain bool, so a missing element reads as false.
        /// </summary>
        [DataMember]
        public virtual bool IsExported { get; set; }

        [DataMember]
        public virtual ServiceOrderProcess WOGenProcess { get; set; }

        [DataMember]
        public virtual string WorkerCode { get; set; }

        [DataMember]
        public virtual decimal PastDue { get; set; }
    }
}
