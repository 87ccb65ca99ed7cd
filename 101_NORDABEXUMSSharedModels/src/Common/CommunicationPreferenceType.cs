/*
 * Describes a communication type, whose ID and description are aliases of the inherited ModelID
 * and Description.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract]
    public partial class CommunicationPreferenceType : DescriptionBase
    {
        [DataMember]
        public virtual int CommunicationTypeID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }
        /// <summary>
        /// Writing this property changes the value read back through Description, and the reverse
        /// also holds.
        /// </summary>
        [DataMember]
        public virtual string CommunicationTypeDesc
        {
            get { return this.Description; }
            set { this.Description = value; }
        }
    }
}
