/*
 * Names one contact type, storing its ID in the inherited ModelID and its name in an
 * auto-property, both exposed through the data contract.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;
    using Common;
    
    /// <summary>
    /// Party Type Entity
    /// </summary>
    [Serializable]
    [DataContract]
    public class ContactTypeEntity : ModelBase
    {
        [DataMember]
        public int ContactTypeEntityID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public string Name
        {
            get;
            set;
        }
    }
}
