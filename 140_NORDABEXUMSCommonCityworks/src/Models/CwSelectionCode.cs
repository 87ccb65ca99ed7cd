/*
 * Holds one selectable code: its code type, the code itself and a description, all serialized as
 * strings.
 */
using NORDABEX.UMS.Shared.Models;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [DataContract]
    public class CwSelectionCode : ModelBase
    {
        [DataMember]
        public string CodeType { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Description { get; set; }
    }
}
