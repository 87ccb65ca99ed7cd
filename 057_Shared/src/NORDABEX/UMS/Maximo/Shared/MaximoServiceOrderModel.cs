/*
 * Models one Maximo service order, which is either a service request or a work order, for both
 * data-contract serialization and Json.NET reading of Maximo JSON. Type records the kind and
 * decides which identifier Number returns. The JSON keys of both kinds fill fields of this one
 * class.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;
using Newtonsoft.Json;

namespace NORDABEX.UMS.Maximo.Shared {
    /// <summary>
    /// IsReference = false makes each order serialize by value, without object-reference ids.
    /// </summary>
    [DataContract(IsReference = false)]
    public class MaximoServiceOrderModel : NonReferenceModelBase {

        /// <summary>
        /// Type has no JsonProperty name; an unset Type equals ServiceRequest, the enum's zero
        /// value.
        /// </summary>
        [DataMember]
        public MaximoServiceOrderType Type { get; set; }

        /// <summary>
        /// Computed from Type and marked with neither DataMember nor JsonProperty, so it stays out
        /// of the serialized data. Example: Type WorkOrder with WoNum "1001" gives "1001"; Type
        /// ServiceRequest gives TicketID; any other value gives an empty string.
        /// </summary>
        public string Number {
            get {
                switch (Type) {
                    case MaximoServiceOrderType.ServiceRequest: {
                            return TicketID;
                        }
                    case MaximoServiceOrderType.WorkOrder: {
                            return WoNum;
                        }
                    default: {
                            return string.Empty;
                        }
                }
            }
        }

        [DataMember]
        [JsonProperty("ticketid")]
        public string TicketID { get; set; }

        [DataMember]
        [JsonProperty("status")]
        public string Status { get; set; }

        [DataMember]
        [JsonProperty("class")]
        public string Class { get; set; }

        /// <summary>
        /// ReportDate is non-nullable, unlike the schedule and actual dates below, which stay null
        /// when their key is absent or null.
        /// </summary>
        [DataMember]
        [JsonProperty("reportdate")]
        public DateTime ReportDate { get; set; }

        [DataMember]
        [JsonProperty("ticketuid")]
        public int TicketUID { get; set; }

        [DataMember]
        [JsonProperty("workorderid")]
        public int WorkOrderID { get; set; }

        [DataMember]
        [JsonProperty("wonum")]
        public string WoNum { get; set; }

        [DataMember]
        [JsonProperty("worktype")]
        public string WorkType { get; set; }

        [DataMember]
        [JsonProperty("description")]
        public string Description { get; set; }

        [DataMember]
        [JsonProperty("schedstart")]
        public DateTime? ScheduledStartDate { get; set; }

        [DataMember]
        [JsonProperty("schedfinish")]
        public DateTime? ScheduledFinishDate { get; set; }

        [DataMember]
        [JsonProperty("actstart")]
        public DateTime? ActualStartDate { get; set; }

        [DataMember]
        [JsonProperty("actfinish")]
        public DateTime? ActualFinishDate { get; set; }
    }
}
