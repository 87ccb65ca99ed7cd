/*
 * One entry of UmsClosingRequest.CloseFields. It has a UmsActionID like the one on
 * UmsClosingRequestAction, plus CwDataType, UmsFieldName, CwFieldName and CwFieldValue, all
 * strings, so any value travels as text.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [Serializable()]
    [DataContract]
    public class UmsClosingRequestField : ClosingRequestBase
    {
        [DataMember]
        public int UmsActionID { get; set; }

        [DataMember]
        public String CwDataType { get; set; }

        [DataMember]
        public String UmsFieldName { get; set; }

        [DataMember]
        public String CwFieldName { get; set; }

        [DataMember]
        public String CwFieldValue { get; set; }
    }
}
