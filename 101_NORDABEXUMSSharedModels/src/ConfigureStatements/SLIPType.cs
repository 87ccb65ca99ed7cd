/*
 * Represents a SLIPType lookup item with an ID and a name; SLIPTypeID reads and writes the
 * inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ConfigureStatements
{
    [Serializable]
    [DataContract]
    public class SLIPType : ModelBase
    {
        [DataMember]
        public int SLIPTypeID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public string SLIPTypeName { get; set; }
    }
}
