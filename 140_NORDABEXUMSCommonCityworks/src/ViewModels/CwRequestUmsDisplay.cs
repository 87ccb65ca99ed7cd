/*
 * Flat view of a request for display, in which every field is a string or a nullable date,
 * RequestID included. It has the same fields as CWRequestBase, except that it adds Type and drops
 * Text5.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.ViewModels
{
    [DataContract]
    public class CwRequestUmsDisplay : ModelBase
    {
        [DataMember]
        public String RequestID { get; set; }
        [DataMember]
        public String Status { get; set; }
        [DataMember]
        public String Type { get; set; }
        [DataMember]
        public String Description { get; set; }
        [DataMember]
        public String InitiatedBy { get; set; }
        [DataMember]
        public String SubmitTo { get; set; }
        [DataMember]
        public DateTime? DateTimeInit { get; set; }
        [DataMember]
        public DateTime? DateTimeClosed { get; set; }
        [DataMember]
        public String ClosedBy { get; set; }
        [DataMember]
        public String ProblemCode { get; set; }
    }
}
