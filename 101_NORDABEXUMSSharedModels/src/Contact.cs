/*
 * Links a person and contact type to an optional customer or location. ContactID is a plain
 * auto-property here and is not tied to ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class Contact : ModelBase
    {
        /// <summary>
        /// Creating empty Person and ContactType objects lets callers set their members at once
        /// without a null check.
        /// </summary>
        public Contact()
        {
        	Person =  new Person();
        	ContactType = new ContactType();
        	
        }

        [DataMember]
        public Person Person { get; set; }

        [DataMember]
        public int ContactID { get; set; }

        [DataMember]
        public int? CustomerID { get; set; }

        [DataMember]
        public int? LocationID { get; set; }
        
        [DataMember]
        public ContactType ContactType { get; set; }
    }
}
