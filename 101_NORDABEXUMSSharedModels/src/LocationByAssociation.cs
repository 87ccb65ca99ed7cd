/*
 * Holds a location found through an association: street number, street name, location number and
 * user account ID, each kept as a string. Because the numbers are strings, they are kept exactly
 * as given, including leading zeros or letters.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class LocationByAssociation : ModelBase
    {
        private string strStreetNo;
        private string strStreetName;
        private string strLocationNo;
        private string strUserAccountID;

        /// <summary>
        /// The explicit parameterless constructor does nothing beyond leaving every field null.
        /// </summary>
        public LocationByAssociation() { }

        [DataMember]
        public virtual string StreetNo
        {
            get { return strStreetNo; }
            set { strStreetNo = value; }
        }
        [DataMember]
        public virtual string StreetName
        {
            get { return strStreetName; }
            set { strStreetName = value; }
        }
        [DataMember]
        public virtual string LocationNo
        {
            get { return strLocationNo; }
            set { strLocationNo = value; }
        }
        [DataMember]
        public virtual string UserAccountID {
            get { return strUserAccountID; }
            set { strUserAccountID = value; }
        }
    }
}
