/*
 * Data-transfer shapes for the Cityworks service calls. Credentials go in, and each response pairs
 * a Value payload with a numeric Status and a Message. The authorization response carries a token,
 * the request and work-order responses carry lists, and a separate type carries a list of request
 * ids. IsReference = false on every type means that shared objects are written out as separate
 * copies rather than linked by id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = false)]
    public class CWAuthorization
    {
        [DataMember]
        public string Token { get; set; }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = false)]
    public class CWAuthResponse
    {
        [DataMember]
        public CWAuthorization Value { get; set; }
        [DataMember]
        public Int32 Status { get; set; }
        [DataMember]
        public string Message {get;set;}
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = false)]
    public class CWCredentials
    {
        [DataMember]
        public string LoginName { get; set; }
        [DataMember]
        public string Password { get; set; }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = false)]
    public class CWRequestBase
    {
        /// <summary>
        /// CwRequest stores RequestID as a decimal, but this record keeps it as text, so moving
        /// between the two needs an explicit parse.
        /// </summary>
        [DataMember]
        public string RequestID { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public string ProblemCode { get; set; }
        [DataMember]
        public string InitiatedBy { get; set; }
        [DataMember]
        public string SubmitTo { get; set; }
        [DataMember]
        public DateTime? DateTimeInit { get; set; }
        [DataMember]
        public DateTime? DateTimeClosed { get; set; }
        [DataMember]
        public string ClosedBy { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Text5 { get; set; }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = false)]
    public class CWRequestResponse
    {
        [DataMember]
        public List<CWRequestBase> Value {get;set;}
        [DataMember]
        public int Status { get; set; }
        [DataMember]
        public string Message { get; set; }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = false)]
    public class CWServiceRequestIdsParameter
    {
        /// <summary>
        /// A public field rather than a property; DataMember works on fields too, so it is
        /// serialized the same way.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<string> RequestIds;
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = false)]
    public class CWWorkOrderSearchResponse
    {
        [DataMember]
        public List<string> Value { get; set; }
        [DataMember]
        public int Status { get; set; }
        [DataMember]
        public string Message { get; set; }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = false)]
    public class CWWorkOrderBase
    {
        [DataMember]
        public string WorkOrderId { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public string InitiatedBy { get; set; }
        [DataMember]
        public string SubmitTo { get; set; }
        /// <summary>
        /// Both dates are non-nullable DateTime, unlike the nullable dates in CWRequestBase, so an
        /// unset value reads as DateTime.MinValue instead of null.
        /// </summary>
        [DataMember]
        public DateTime InitiateDate { get; set; }
        [DataMember]
        public DateTime DateWOClosed { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string WOClosedBy { get; set; }
        [DataMember]
        public string Text5 { get; set; }
    }

    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = false)]
    public class CWWorkOrderByIdsResponse
    {
        [DataMember]
        public List<CWWorkOrderBase> Value { get; set; }
        [DataMember]
        public int Status { get; set; }
        [DataMember]
        public string Message { get; set; }
    }
}
